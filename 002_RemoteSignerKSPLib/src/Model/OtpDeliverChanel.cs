/*
 * Lists the ways an OTP can be delivered: SMS, email, or app.
 */
namespace RemoteSignerKSPLib.Model
{
    public enum OtpDeliverChanel
    {
        SMS,
        EMAIL,
        APP
    }
}
