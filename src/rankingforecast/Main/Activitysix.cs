/*
 * Shows the Special layout; its only wired button, the view with id forward, starts Activitytwo.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace rankingforecast
{
	[Activity (Label = "順位予想ツール Ver.1.1", Icon = "@drawable/icon")]			
	public class Activitysix : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.Special);

			Button backward = FindViewById<Button> (Resource.Id.forward);

			backward.Click += delegate
			{
				// Starts a new Activitytwo instead of finishing this screen.
				var intent2 = new Intent(this, typeof(Activitytwo));
						StartActivity(intent2);
			};
		}
	}
}
