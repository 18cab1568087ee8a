/*
 * Shows a remote survey form inside an embedded WebView with JavaScript on, plus a button that
 * leads back to Activityseven.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;

namespace rankingforecast
{
	[Activity (Label = "順位予想ツール Ver.1.1", Icon = "@drawable/icon")]			
	public class Activityeight : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.WebView);

			Button backward = FindViewById<Button> (Resource.Id.backward);
			WebView webView1 = FindViewById<WebView> (Resource.Id.webView1);

			// A plain WebViewClient keeps link taps inside this WebView instead of passing them to
			// an external browser.
			webView1.SetWebViewClient (new WebViewClient ());
			webView1.Settings.JavaScriptEnabled = true;
			webView1.LoadUrl ("http://forms.example/ranking-survey");

			backward.Click += delegate
			{
				// Starts a fresh Activityseven instead of finishing this screen.
				var intent7 = new Intent (this, typeof(Activityseven));
				StartActivity (intent7);
			};
		}
	}
}
