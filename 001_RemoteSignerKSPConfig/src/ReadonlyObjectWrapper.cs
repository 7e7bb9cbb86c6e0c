/*
 * Wraps one object so that a property grid lists all its properties but can change none.
 * GetProperties rebuilds the object's own descriptor list, wrapping each entry in a read-only
 * descriptor bound to that object. GetPropertyOwner sends the grid back to the wrapped object. A
 * null object yields an empty list.
 */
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
            // Passes null attributes, which asks TypeDescriptor for every property, so no filter
            // is applied.
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            if (wrapped == null)
            {
                return PropertyDescriptorCollection.Empty;
            }
            // Descriptors are read from the wrapped instance, not from this wrapper, so its own
            // attributes and converters apply; a new collection is built on each call.
            return new PropertyDescriptorCollection(TypeDescriptor.GetProperties(wrapped, attributes).Cast<PropertyDescriptor>()
                .Select(p => new ReadonlyPropertyDescriptor(p, wrapped)).ToArray());
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            return wrapped;
        }
    
        /// <summary>
        /// A property of the wrapped object that can't be set
        /// </summary>
        private class ReadonlyPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor property;
            private readonly object owner;

            /// <summary>
            /// The base constructor copies the name and attributes, so the grid shows the same
            /// names and categories as the original.
            /// </summary>
            public ReadonlyPropertyDescriptor(PropertyDescriptor property, object owner) : base(property)
            {
                this.property = property;
                this.owner = owner;
            }

            public override bool IsReadOnly { get { return true; } }
            public override Type ComponentType { get { return property.ComponentType; } }
            public override Type PropertyType { get { return property.PropertyType; } }
            /// <summary>
            /// Ignores the component the grid hands in and always reads from the object fixed at
            /// construction.
            /// </summary>
            public override object GetValue(object component) { return property.GetValue(owner); }
            /// <summary>
            /// Setting always throws, and reset and serialization are turned off as well, so no
            /// path writes to the wrapped object.
            /// </summary>
            public override void SetValue(object component, object value) { throw new NotSupportedException(); }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
