// Stand-in for Android (Mono.Android), which cannot run here: the app's activities, intents and dialogs,
// handed to Android.Device, which plays the phone.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	/// <summary>
	/// Always queues the action, unlike Android, which runs it at once when called on the UI
	/// thread.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
	}

	public class Activity : Context
	{
		internal View Content;

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		internal void Create () => OnCreate (null);

		public void SetContentView (int layoutResID) => Content = Device.Inflate (this, layoutResID);

		public T FindViewById<T> (int id) where T : View => (T)Device.Views (Content).FirstOrDefault (v => v.Id == id);

		public void StartActivity (Intent intent) => Device.Start (intent);

		public void RunOnUiThread (Action action) => Device.Post (action);
	}

	public class AlertDialog
	{
		public string Title { get; private set; }
		public string Message { get; private set; }
		internal View View { get; private set; }
		internal List<(string Label, EventHandler<DialogClickEventArgs> Handler)> Buttons { get; } = new List<(string, EventHandler<DialogClickEventArgs>)> ();

		public void Show () => Device.Show (this);

		public class Builder
		{
			readonly AlertDialog dialog = new AlertDialog ();

			public Builder (Context context)
			{
			}

			public Builder SetTitle (string title) { dialog.Title = title; return this; }
			public Builder SetMessage (string message) { dialog.Message = message; return this; }
			public Builder SetView (View view) { dialog.View = view; return this; }
			/// <summary>
			/// Each call adds another button, unlike Android, where a second positive button
			/// replaces the first.
			/// </summary>
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.Add ((text, handler)); return this; }
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.Insert (0, (text, handler)); return this; }
			/// <summary>
			/// Returns the same dialog on every call, unlike Android, which builds a new one each
			/// time.
			/// </summary>
			public AlertDialog Create () => dialog;
			public AlertDialog Show () { dialog.Show (); return dialog; }
		}
	}
}

namespace Android.Content
{
	public class Context
	{
	}

	public class DialogClickEventArgs : EventArgs
	{
	}

	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";
		internal readonly Type Activity;
		internal Android.Net.Uri Data;

		public Intent (Context packageContext, Type type) => Activity = type;
		/// <summary>
		/// The action is ignored, unlike Android, which resolves the intent by it.
		/// </summary>
		public Intent (string action, Android.Net.Uri uri = null) => Data = uri;

		public Intent SetData (Android.Net.Uri data) { Data = data; return this; }
	}
}

namespace Android.Net
{
	public class Uri
	{
		readonly string text;

		Uri (string text) => this.text = text;

		public static Uri Parse (string uriString) => new Uri (uriString);

		public override string ToString () => text;
	}
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		// Xamarin renumbers library resources here; the app's own Resource constants need nothing.
		public static void UpdateIdValues ()
		{
		}
	}
}

// Namespaces the app imports and never uses: a type in each lets their usings compile.
namespace Android.Content.PM { class Unused { } }
namespace Android.Speech { class Unused { } }
namespace Android.Text { class Unused { } }
namespace Android.Text.Style { class Unused { } }
namespace Android.Graphics { class Unused { } }
namespace Android.Telephony { class Unused { } }
namespace Android.Locations { class Unused { } }
