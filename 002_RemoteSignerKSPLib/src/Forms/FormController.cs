namespace RemoteSignerKSPLib.Forms
{
    public class FormController
    {
        public delegate void CloseRequestHandler();
        public event CloseRequestHandler CloseRequested;
        public bool ClosePending;  //!< A close request came while no form listened
        public System.Threading.ManualResetEvent Shown = new System.Threading.ManualResetEvent(false);  //!< Set when the form has shown

        protected void OnCloseRequested()
        {
            if (CloseRequested != null)
            {
                CloseRequested();
            }
            else
            {
                ClosePending = true;
            }
        }
        public void Close()
        {
            OnCloseRequested();
        }
    }
}
