/*
 * Declares an asynchronous contract that shows an alert from a title, message and two button
 * labels, returning an EntryAlertResult.
 */
using System.Threading.Tasks;

namespace EntryAlertSample
{
    /// <summary>
    /// EntryAlertサービスのインターフェイス。
    /// </summary>
    public interface IEntryAlertService
    {
        Task<EntryAlertResult> Show(string title, string message, string accepte, string cancel, bool isPassword = false);
    }
}
