/*
 * Plain data holder pairing a pressed button's title with entered text.
 */
namespace EntryAlertSample
{
	public class EntryAlertResult
	{
		// 何のボタンが押されたか判断する用。
		public string PressedButtonTitle { get; set; }
		public string Text { get; set; }
	}
}
