/*
 * Phone features that the view models call to dial, send email, open links and share text.
 */
namespace Calnenor.SYROREL.Core.Application.Services
{
    /// <summary>The phone's own features.</summary>
    public interface IDeviceService
    {
        void Call(string number);
        void Email(string address);
        void OpenUrl(string url);
        void Share(string text);
    }
}
