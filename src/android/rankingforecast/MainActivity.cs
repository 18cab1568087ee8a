/*
 * Serves as the launcher activity: it inflates the Main layout and wires two buttons. MyButton
 * opens Activitytwo inside the app. button1 hands a fixed web address to the system with an
 * ACTION_VIEW intent, which lets an installed browser or another handler open the page outside the
 * app.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Speech;
using Android.Webkit;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;
using Android.Telephony;
using Android.Locations;
using System;
using Android.Net;

namespace rankingforecast
{
	[Activity (Label = "順位予想ツール Ver.1.1", MainLauncher = true, Icon = "@drawable/icon")]
	public class MainActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.Main);
			Button MyButton = FindViewById<Button> (Resource.Id.MyButton);
			Button button1 = FindViewById<Button> (Resource.Id.button1);

			MyButton.Click += (object _, EventArgs __) => {
				Intent nextPage = new Intent(this, typeof(Activitytwo));
				StartActivity(nextPage);
			};

			button1.Click += (object _, EventArgs __) => {
				var uri = Android.Net.Uri.Parse("https://docs.example/ranking-prediction#readme");
                // StartActivity throws ActivityNotFoundException if no installed app can handle
                // this view intent.
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
			};
		}
	}
}
