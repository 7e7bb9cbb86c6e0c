using RemoteSignerKSPLib.Model;
using System.Windows.Forms;

namespace RemoteSignerKSPLib.Forms
{
    /// <summary>
    /// Asks the user for the one-time code that the server sent to confirm a signature
    /// </summary>
    public partial class FormOtpCode : Form
    {
        public FormOtpCode(OtpDevice device)
        {
            InitializeComponent();
            lblInfo.Text = string.Format(lblInfo.Text, device.deliverchanel, device.phonenumber);
        }

        public string OtpCode
        {
            get { return txtCode.Text.Trim(); }
        }
    }
}
