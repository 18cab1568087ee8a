using System;
using System.IO;
using System.Reflection;
using Android;
using Android.Webkit;
using Android.Widget;
using rankingforecast;
using Xunit;

// The device is one phone: the tests run one after another on it, each from a fresh launch.
public class AppTests : IDisposable
{
	/// <summary>
	/// This is a fresh folder for every test, because xUnit constructs the class once per test.
	/// </summary>
	readonly string server = Directory.CreateTempSubdirectory ().FullName;

	public AppTests ()
	{
		Environment.SetEnvironmentVariable ("DEVICE_HOSTS", $"files.example=file://{server} forms.example=file://{server}");
		// This must follow the variable, because Launch reads DEVICE_HOSTS only then, to register
		// its redirects.
		Device.Launch (typeof (MainActivity).Assembly);
	}

	/// <summary>
	/// Deletes the folder recursively, together with every file that was served.
	/// </summary>
	public void Dispose () => Directory.Delete (server, true);

	// A null text leaves the file out, so that the server gives no answer.
	void Serve (string file, string text)
	{
		if (text != null)
			File.WriteAllText (Path.Combine (server, file), text);
	}

	/// <summary>
	/// Taps run in order, each waiting until the app is idle, so a later name is looked up on the
	/// screen the earlier tap opened: "MyButton", "button1" opens the menu, then its first entry.
	/// </summary>
	static void Tap (params string [] names) => Array.ForEach (names, Device.Tap);

	// What the screen shows of the activity, under a dialog too.
	static TextView View (int id) => Device.Current.FindViewById<TextView> (id);

	[Fact]
	public void TheStartLaunchesMainOnTheTouchscreen ()
	{
		var (input, output, screen) = (Console.In, Console.Out, new StringWriter ());
		Console.SetIn (new StringReader ("quit\n"));
		Console.SetOut (screen);
		try {
			// The start program's top-level statements are its entry point; invoking it runs
			// Device.Run, which relaunches the app and returns 0 on reading "quit" at the first
			// prompt.
			Assert.Equal (0, Assembly.Load ("start").EntryPoint.Invoke (null, new object [] { new string [0] }));
		} finally {
			Console.SetIn (input);
			// Restoring the console in finally keeps later tests on the real console even when the
			// assertion throws.
			Console.SetOut (output);
		}
		// Only the first screen and its prompt are expected, with no dialog or browser lines.
		Assert.Equal ("activity: MainActivity\n  MyButton: \"スタート\"\n  button1: \"使い方\"\n> ", screen.ToString ());
	}

	[Fact]
	public void MainOpensTheReadmeAndTheMenu ()
	{
		Tap ("button1");
		Assert.Equal ("https://docs.example/ranking-prediction#readme", Device.Browser);
		Tap ("MyButton");
		Assert.IsType<Activitytwo> (Device.Current);
	}

	[Theory]
	[InlineData ("button1", typeof (Activitythree), "result_number")]
	[InlineData ("button2", typeof (Activityfour), "result_number")]
	[InlineData ("button3", typeof (Activityfive), "result_number")]
	[InlineData ("button5", typeof (Activityseven), "softIntroduction")]
	public void TheMenuOpensEachScreenAndItsBackButtonReturns (string menuButton, Type screen, string view)
	{
		Tap ("MyButton", menuButton);
		Assert.IsType (screen, Device.Current);
		Assert.NotNull (Device.Find (view));
		Tap ("forward");
		Assert.IsType<Activitytwo> (Device.Current);
	}

	[Theory]
	[InlineData ("button1", "80", "65", "45位", null)]
	[InlineData ("button1", "80", "75", "48位", null)]
	[InlineData ("button1", "", "65", "", "エラー No.035")]
	[InlineData ("button1", "80", "65.5", "", "エラー No.035")]
	[InlineData ("button1", "300", "100", "", "計算エラー No.37")]
	[InlineData ("button2", "70", "60", "45位", null)]
	[InlineData ("button2", "63", "60", "47位", null)]
	[InlineData ("button2", "70", "", "", "エラー No.040")]
	[InlineData ("button2", "70", "60.5", "", "エラー No.040")]
	[InlineData ("button2", "300", "100", "", "計算エラー No.042")]
	[InlineData ("button3", "80", "65", "＋5位", null)]
	[InlineData ("button3", "50", "65", "－5位", null)]
	[InlineData ("button3", "80", "75", "＋2位", null)]
	[InlineData ("button3", "50", "55", "－2位", null)]
	[InlineData ("button3", "", "", "", "エラー No.045")]
	[InlineData ("button3", "80", "65.5", "", "エラー No.045")]
	public void TheRankIsCalculatedOrAnErrorShown (string menuButton, string score, string average, string rank, string title)
	{
		Tap ("MyButton", menuButton);
		// Typing replaces the field's whole text, so an empty string clears it.
		Device.Type ("edit_score", score);
		Device.Type ("edit_average", average);
		Tap ("backward");
		// On an error the result stays empty and the dialog is open; on success no dialog is open,
		// so Dialog?.Title is null. In the button3 rows the sign follows the score against the
		// average: 80 over 65 gives ＋5位, 50 under 65 gives －5位.
		Assert.Equal (rank, View (Resource.Id.result_number).Text);
		Assert.Equal (title, Device.Dialog?.Title);
	}

	[Theory]
	[InlineData ("button1", "65", null)]
	[InlineData ("button1", "anything", "平均点データがありません No.039")]
	[InlineData ("button1", null, "接続エラー No.038")]
	[InlineData ("button2", "60", null)]
	[InlineData ("button2", "anything", "平均点データがありません No.044")]
	[InlineData ("button2", null, "接続エラー No.043")]
	public void TheAverageIsFilledIn (string menuButton, string served, string title)
	{
		// A null leaves ranking_app.txt absent, which the rows expect to end in the connection
		// error; served text that the rows show as unusable ends in the no-data error.
		Serve ("ranking_app.txt", served);
		Tap ("MyButton", menuButton, "averageget");
		Assert.Equal (title, Device.Dialog?.Title);
		// The field takes the served text only when no dialog opened; otherwise it stays empty.
		Assert.Equal (title == null ? served : "", View (Resource.Id.edit_average).Text);
		// Whatever the outcome, the button must show its label again and be enabled.
		Assert.Equal ("平均点を自動入力", View (Resource.Id.averageget).Text);
		Assert.True (View (Resource.Id.averageget).Enabled);
	}

	[Theory]
	[InlineData ("secret", "secret", null)]
	[InlineData ("secret", "guess", "パスワードエラー No.032")]
	[InlineData (null, "", "サーバーエラー No.031")]
	public void TheAdminLogsInWithTheServedPassword (string served, string password, string title)
	{
		Serve ("ranking_pass.txt", served);
		Tap ("MyButton", "button4");
		// With no served password no login dialog opens, and the server error dialog is the one
		// checked below.
		if (served != null) {
			Assert.Equal ("管理者ログイン", Device.Dialog.Title);
			// "2" names the second view listed in the dialog, a view without an id, since Find
			// numbers such views by their position.
			Device.Type ("2", password);
			Device.Press ("認証");
		}
		Assert.Equal (title, Device.Dialog?.Title);
		if (title == null) {
			Assert.IsType<Activitysix> (Device.Current);
			Tap ("forward");
			Assert.IsType<Activitytwo> (Device.Current);
		}
	}

	[Theory]
	[InlineData ("テストは来週です", "メッセージを受信しました", "テストは来週です")]
	[InlineData ("", "メッセージはありません No.034", "開発者からのメッセージはありません")]
	[InlineData (null, "接続エラー No.033", "接続に失敗しました\r\nメッセージを受信するにはインターネットに接続されている必要があります")]
	public void TheDevelopersMessageIsShown (string served, string title, string message)
	{
		Serve ("ranking_memo.txt", served);
		Tap ("MyButton", "button6");
		Assert.Equal (title, Device.Dialog.Title);
		Assert.Equal (message, Device.Dialog.Message);
		Device.Press ("OK");
		// Pressing OK removes the dialog, so none is left open.
		Assert.Null (Device.Dialog);
	}

	[Fact]
	public void SettingsOpenTheAuthorsPages ()
	{
		// On the settings screen averageget and softIntroduction each hand a page to the browser,
		// which the device records as Device.Browser.
		Tap ("MyButton", "button5", "averageget");
		Assert.Equal ("https://portal.example/", Device.Browser);
		Tap ("softIntroduction");
		Assert.Equal ("https://software.example/ranking-prediction", Device.Browser);
	}

	[Theory]
	[InlineData ("1.1", "", "使用中のアプリは最新です No.048", "新しいアップデート情報はありません", false)]
	[InlineData ("1.1", "[new]\r\n表示を直します", "近日アップデート予定です", "表示を直します", true)]
	[InlineData ("1.2", "[new]\r\n表示を直します", "アップデートがあります", "[new]\r\n表示を直します", true)]
	[InlineData ("1.1", null, "接続エラー No.047", "接続に失敗しました\r\nアップデート情報を確認するにはインターネットに接続されている必要があります", false)]
	public void TheUpdateCheckTellsWhatIsNew (string version, string notes, string title, string message, bool details)
	{
		// The dialog depends on both files together: with the notes missing, the connection error
		// shows even though the version is served.
		Serve ("ranking_ver.txt", version);
		Serve ("ranking_update.txt", notes);
		Tap ("MyButton", "button5", "backward");
		Assert.Equal (title, Device.Dialog.Title);
		Assert.Equal (message, Device.Dialog.Message);
		Assert.Equal ("アップデート情報を確認", View (Resource.Id.backward).Text);
		Assert.True (View (Resource.Id.backward).Enabled);
		if (!details)
			return;
		// Only the rows with details expect this button; pressing it hands the software page to
		// the browser.
		Device.Press ("細部情報");
		Assert.Equal ("https://software.example/ranking-prediction", Device.Browser);
	}

	[Theory]
	[InlineData ("<html></html>", null)]
	[InlineData (null, "接続エラー No.049")]
	public void TheSurveyOpensInTheWebView (string served, string title)
	{
		Serve ("ranking-survey", served);
		Tap ("MyButton", "button5", "bugButton");
		Assert.Equal (title, Device.Dialog?.Title);
		if (title != null)
			return;
		var webView = (WebView)Device.Find ("webView1");
		// The WebView keeps the address it was given, so it shows the forms.example host, not the
		// folder the redirect reads.
		Assert.Equal ("http://forms.example/ranking-survey", webView.Url);
		Assert.True (webView.Settings.JavaScriptEnabled);
		Tap ("backward");
		Assert.IsType<Activityseven> (Device.Current);
	}
}
