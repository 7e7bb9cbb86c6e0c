using System;
using System.ComponentModel;
using System.Linq;

namespace RemoteSignerKSPConfig
{
    /// <summary>
    /// Shows an object in a PropertyGrid with all its properties read-only
    /// </summary>
    public class ReadonlyObjectWrapper : CustomTypeDescriptor
    {
        private readonly object wrapped;

        public ReadonlyObjectWrapper(object wrapped)
        {
            this.wrapped = wrapped;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (wrapped == null) {
                return PropertyDescriptorCollection.Empty;
            }
            return new PropertyDescriptorCollection(TypeDescriptor.GetProperties(wrapped, attributes).Cast<PropertyDescriptor>()
                .Select(p => TypeDescriptor.CreateProperty(wrapped.GetType(), p, ReadOnlyAttribute.Yes)).ToArray());
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            return wrapped;
        }
    }
}
