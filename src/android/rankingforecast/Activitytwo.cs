/*
 * Builds the second screen from layout2 and wires six buttons: four of them open other activities,
 * and two download a text file on a background thread and then answer with dialogs. The admin
 * button uses the downloaded string as the expected password, and only an exact match opens
 * Activitysix. The message button shows the downloaded text, or a dialog for failure or for empty
 * content. Each download result lives in a local captured by its click handler, so every click
 * overwrites the value that the previous click stored.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Text;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace rankingforecast
{
    [Activity(Label = "順位予想ツール Ver.1.1", Icon = "@drawable/icon")]
    public class Activitytwo : Activity
    {
        public Task DependencyService { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView (Resource.Layout.layout2);
			// FindViewById returns null when an id is missing from layout2, so the Click
			// subscriptions below would then throw during OnCreate.
			Button button1 = FindViewById<Button>(Resource.Id.button1);
			Button button2 = FindViewById<Button>(Resource.Id.button2);
			Button button3 = FindViewById<Button>(Resource.Id.button3);
			Button button4 = FindViewById<Button>(Resource.Id.button4);
			Button button5 = FindViewById<Button>(Resource.Id.button5);
			Button button6 = FindViewById<Button>(Resource.Id.button6);

			button1.Click += (object _, EventArgs __) => {
				Intent nextPage = new Intent(this, typeof(Activitythree));
				StartActivity(nextPage);
			};

			button2.Click += (object _, EventArgs __) => {
				Intent nextPage = new Intent(this, typeof(Activityfour));
				StartActivity(nextPage);
			};

			button3.Click += (object _, EventArgs __) => {
				Intent nextPage = new Intent(this, typeof(Activityfive));
				StartActivity(nextPage);
			};

            // Captured by the button4 handler and by its dialog callbacks; an empty string stands
            // for a failed download.
            string pass = "";

            button4.Click += async (object sender, EventArgs e) =>
            {
                // The button is disabled first so that a second tap cannot start a parallel
                // download, and awaiting the short delay lets the new label be drawn before the
                // download begins.
                button4.Text = "接続中です...";
                button4.Enabled = false;
                await Task.Delay(100);

                var wc = new WebClient();
                // The download runs on a pool thread so that the UI thread is not blocked. Every
                // exception collapses to "", so a server failure and an empty file take the same
                // error path.
                await Task.Run(() =>
                {
                    try { pass = wc.DownloadString("https://files.example/ranking_pass.txt"); }
                    catch { pass = ""; }
                });

                // The code after the await resumes on the UI thread, which is why it can touch
                // views and show dialogs directly.
                if (pass == "")
                {
                    AlertDialog.Builder alertDialog = new AlertDialog.Builder(this);
                    alertDialog.SetTitle("サーバーエラー No.031");
                    alertDialog.SetMessage("接続に失敗しました");
                    alertDialog.SetPositiveButton("OK", (_, __) =>
                    {
                        // ここで渡されるパラメータを使えば、
                        // 選択されたボタンごとに処理を分けることができます
                    });
                    alertDialog.Show();
                    button4.Text = "管理者モード";
                    button4.Enabled = true;
                }
                else
                {
                    button4.Text = "管理者モード";
                    button4.Enabled = true;
                    // The login dialog's content is built in code as a vertical label plus a text
                    // field, not taken from a layout resource.
                    var layout = new LinearLayout(this) { Orientation = Orientation.Vertical };
                    layout.SetGravity(GravityFlags.Left);
                    var textPass = new EditText(this);
                    layout.AddView(new TextView(this) { Text = "パスワード" });
                    layout.AddView(textPass);
                    var builder = new AlertDialog.Builder(this);
                    builder.SetTitle("管理者ログイン");
                    builder.SetView(layout);
                    // The negative slot serves as the authenticate button. The comparison is exact
                    // and case-sensitive against the whole downloaded string, so a file holding
                    // "abc" followed by a line break does not match a typed "abc".
                    builder.SetNegativeButton("認証", delegate
                    {
                        if (textPass.Text == pass)
                        {
                            Intent nextPage = new Intent(this, typeof(Activitysix));
                            StartActivity(nextPage);
                        }
                        else
                        {
                            var alertDialog = new AlertDialog.Builder(this);
                            alertDialog.SetTitle("パスワードエラー No.032");
                            alertDialog.SetMessage("パスワードが一致しません\r\n管理者のみログイン可能です");
                            alertDialog.SetPositiveButton("OK", (_, __) =>
                            {
                                // ここで渡されるパラメータを使えば、
                                // 選択されたボタンごとに処理を分けることができます
                            });
                            RunOnUiThread(() =>
                            {
                                alertDialog.Show();
                            });
                        }
                    });
                    // The positive slot is labelled as cancel and only closes the dialog.
                    builder.SetPositiveButton("キャンセル", (_, __) =>
                    {
                        // ここで渡されるパラメータを使えば、
                        // 選択されたボタンごとに処理を分けることができます
                    });
                    var alert = builder.Create();
                    alert.Show();
                }
            };




            button5.Click += (object _, EventArgs __) => {
				Intent nextPage = new Intent(this, typeof(Activityseven));
				StartActivity(nextPage);
			};



            // "error" is used as a failure marker, so a memo whose entire content is "error" is
            // reported as a connection failure.
            string text = "";
            button6.Click += async (object _, EventArgs __) => {
			    button6.Text = "受信中です...";
                button6.Enabled = false;
                await Task.Delay(100);

                var wc = new WebClient();
                await Task.Run(() => 
                {
                    try
                    {
                        // The encoding is set before the download so that the response bytes are
                        // decoded as UTF-8.
                        wc.Encoding = Encoding.UTF8;
                        text = wc.DownloadString("https://files.example/ranking_memo.txt");
                    }catch
                    {
                        text = "error";
                    }
                });
                

                // There are three outcomes: the failure marker, empty content meaning no message,
                // and anything else shown verbatim as the message body.
                if (text == "error"){
					AlertDialog.Builder alertDialog = new AlertDialog.Builder(this);
                    alertDialog.SetTitle("接続エラー No.033");
					alertDialog.SetMessage("接続に失敗しました\r\nメッセージを受信するにはインターネットに接続されている必要があります");
                    alertDialog.SetPositiveButton("OK", (sender, args) =>
                    {
                        //ここで渡されるパラメータを使えば、
                        //選択されたボタンごとに処理を分けることができます
                    });
					alertDialog.Show();
				}else if(text == ""){
					AlertDialog.Builder alertDialog = new AlertDialog.Builder(this);
                    alertDialog.SetTitle("メッセージはありません No.034");
					alertDialog.SetMessage("開発者からのメッセージはありません");
                    alertDialog.SetPositiveButton("OK", (sender, args) =>
                    {
                        //ここで渡されるパラメータを使えば、
                        //選択されたボタンごとに処理を分けることができます
                    });
					alertDialog.Show();
                }else{
					AlertDialog.Builder alertDialog = new AlertDialog.Builder(this);
                    alertDialog.SetTitle("メッセージを受信しました");
					alertDialog.SetMessage(text);
                    alertDialog.SetPositiveButton("OK", (sender, args) =>
                    {
                        //ここで渡されるパラメータを使えば、
                        //選択されたボタンごとに処理を分けることができます
                    });
					alertDialog.Show();
				}
                
                // Show does not block, so the button is restored as soon as the dialog appears,
                // not when it is dismissed.
                button6.Text = "開発者からのメッセージを受信";
                button6.Enabled = true;

            };
        }

    }
}
