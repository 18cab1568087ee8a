/*
 * Settings and information screen with a back button to Activitytwo, two buttons that open web
 * pages in an external browser, a survey button and an update check. The survey button first
 * downloads the form page only to test connectivity, then opens Activityeight to show it. The
 * update check downloads a version string and an update note. It then chooses between a connection
 * error, an up-to-date notice, an upcoming-update notice and an update-available notice.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;
using System.Net;
using System.Threading.Tasks;
using System.Text;

using EntryAlertSample;

namespace rankingforecast
{
	[Activity (Label = "順位予想ツール Ver.1.1", Icon = "@drawable/icon")]			
	public class Activityseven : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.Settings);

			//戻る
			Button backward = FindViewById<Button> (Resource.Id.forward);

			//作者ポータル
			Button Authorportal = FindViewById<Button> (Resource.Id.averageget);

			//アップデート
			Button UpdateCheck = FindViewById<Button> (Resource.Id.backward);

			//ソフトの紹介
			Button softIntroduction = FindViewById<Button> (Resource.Id.softIntroduction);

			//バグ報告フォーム
			Button bugButton = FindViewById<Button> (Resource.Id.bugButton);
		
			// The back button is the view with id forward, while the update check uses id backward
			// and the author portal uses id averageget.
			backward.Click += delegate
			{
				var intent2 = new Intent(this, typeof(Activitytwo));
						StartActivity(intent2);
			};

			Authorportal.Click += delegate
			{
				// ACTION_VIEW with an https URI hands the page to whatever app handles web links.
				var intentAuthorportal = new Intent(Intent.ActionView);
						intentAuthorportal.SetData(Android.Net.Uri.Parse("https://portal.example/"));
						StartActivity(intentAuthorportal);
			};
        	// Captured by the survey handler, so it keeps its value between clicks; each click
        	// overwrites it before it is read.
        	string text2 = "";
				softIntroduction.Click += delegate
				{
					var intentSoftIntroduction = new Intent(Intent.ActionView);
					intentSoftIntroduction.SetData(Android.Net.Uri.Parse("https://software.example/ranking-prediction"));
					StartActivity(intentSoftIntroduction);
				};

				bugButton.Click += async delegate
				{	
				bugButton.Text = "確認中です...";
				bugButton.Enabled = false;
				await Task.Delay(100);
				WebClient wc2 = new WebClient();
				await Task.Run(()=>{
					try
					{
						wc2.Encoding = System.Text.Encoding.UTF8;
						// The page body is discarded; only whether the download throws matters,
						// and any exception sets the error sentinel.
						text2 = wc2.DownloadString ("http://forms.example/ranking-survey");
							
							
					}
					catch
					{
						text2 = "error" ;
					}
				});
					if(text2 == "error"){
						bugButton.Text = "より正確にするためアンケート送信にご協力ください";
						bugButton.Enabled = true;
					
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("接続エラー No.049");
						builder.SetMessage("接続に失敗しました\r\nアンケートを送信するにはインターネットに接続されている必要があります");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
						builder.Show();
					}
					else
					{
						bugButton.Text = "より正確にするためアンケート送信にご協力ください";
						bugButton.Enabled = true;
						// On success, Activityeight loads the same form URL in its WebView.
						var nextPage = new Intent(this, typeof(Activityeight));
							StartActivity(nextPage);
					}
						
							
							

				};
			
			
        	//テキストの宣言
        	string text = "";
			// Both locals are captured by the update handler and keep their values between clicks.
			string version ="";
				UpdateCheck.Click += async delegate
				{	
				UpdateCheck.Text = "接続中です...";
				UpdateCheck.Enabled = false;
				await Task.Delay(100);
				WebClient wc = new WebClient();
				WebClient wc2 = new WebClient();
				await Task.Run(()=>{
					try
					{
						wc.Encoding = System.Text.Encoding.UTF8;
						wc2.Encoding = System.Text.Encoding.UTF8;
						// The version file is fetched first. An exception from either request sets
						// text to error, so a partly completed attempt still takes the
						// connection-error branch.
						version = wc2.DownloadString ("https://files.example/ranking_ver.txt");
						text = wc.DownloadString ("https://files.example/ranking_update.txt");
							
							
					}
					catch
					{
						text = "error" ;
					}
				});
					if(text == "error"){
						UpdateCheck.Text = "アップデート情報を確認";
						UpdateCheck.Enabled = true;
					
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("接続エラー No.047");
						builder.SetMessage("接続に失敗しました\r\nアップデート情報を確認するにはインターネットに接続されている必要があります");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
						builder.Show();
					}else
					{
						// Exact string comparison with the app's own version: any other value,
						// including 1.1 followed by a line break, goes to the update-available
						// branch.
						if(version == "1.1"){
							// The same version with an empty note means nothing new; a non-empty
							// note is shown as an upcoming update.
							if(text == ""){
						UpdateCheck.Text = "アップデート情報を確認";
						UpdateCheck.Enabled = true;
					
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("使用中のアプリは最新です No.048");
						builder.SetMessage("新しいアップデート情報はありません");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
						builder.Show();
					}else{
						UpdateCheck.Text = "アップデート情報を確認";
						UpdateCheck.Enabled = true;
						// Only the marker followed by CRLF is removed, wherever it occurs; a
						// marker ending in a bare LF stays in the message.
						text = text.Replace("[new]\r\n", "");
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("近日アップデート予定です");
						builder.SetMessage(text);
						builder.SetNegativeButton("OK",(sender, args) =>
							{
							});
						// The positive button opens the software page in a browser; the negative
						// one only dismisses the dialog.
						builder.SetPositiveButton("細部情報",(sender, args) =>
							{
						                var intentSoftIntroduction = new Intent(Intent.ActionView);
						                intentSoftIntroduction.SetData(Android.Net.Uri.Parse("https://software.example/ranking-prediction"));
						                StartActivity(intentSoftIntroduction);
						       });
						builder.Show();}
						
						}else{
						UpdateCheck.Text = "アップデート情報を確認";
						UpdateCheck.Enabled = true;
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("アップデートがあります");
						builder.SetMessage(text);
						builder.SetNegativeButton("OK",(sender, args) =>
							{
							});
						builder.SetPositiveButton("細部情報",(sender, args) =>
							{
						                var intentSoftIntroduction = new Intent(Intent.ActionView);
						                intentSoftIntroduction.SetData(Android.Net.Uri.Parse("https://software.example/ranking-prediction"));
						                StartActivity(intentSoftIntroduction);
						       });
						builder.Show();
					}
					}
					

				};

		}


		}
}
