namespace RemoteSignerKSPLib.Forms
{
    public class FormController
    {
        public delegate void CloseRequestHandler();
        public event CloseRequestHandler CloseRequested;

        protected void OnCloseRequested()
        {
            if (CloseRequested != null)
            {
                CloseRequested();
            }
        }
        public void Close()
        {
            OnCloseRequested();
        }
    }
}
