/*
 * Lists what a confirmation is for; NOT_SPECIFIED, being zero, is the default.
 */
namespace RemoteSignerKSPLib.Model
{
    public enum ConfirmationType
    {
        NOT_SPECIFIED,
        REGISTER_OTP,
        GENERATE_KEY_PAIR,
        GENERATE_CSR,
        INSTALL_CERTIFICATE,
        AUTHORIZE_SIGNATURES
    }
}
