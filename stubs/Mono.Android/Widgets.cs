// Stand-in for Android's views and widgets, which cannot run here: they hold what the device shows and
// what a tap or typing changes; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Views
{
	public class View
	{
		internal int Id;

		public View (Context context)
		{
		}

		public event EventHandler Click;
		public bool Enabled { get; set; } = true;

		internal void PerformClick () => Click?.Invoke (this, EventArgs.Empty);
	}

	[Flags]
	public enum GravityFlags
	{
		Left = 3,
	}
}

namespace Android.Widget
{
	public enum Orientation
	{
		Horizontal,
		Vertical,
	}

	public class LinearLayout : View
	{
		internal readonly List<View> Children = new List<View> ();

		public LinearLayout (Context context) : base (context)
		{
		}

		public Orientation Orientation { get; set; }

		// Gravity only places the children on the screen, which nothing draws here.
		public void SetGravity (GravityFlags gravity)
		{
		}

		public void AddView (View child) => Children.Add (child);
	}

	public class TextView : View
	{
		public TextView (Context context) : base (context)
		{
		}

		public string Text { get; set; } = "";
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context)
		{
		}
	}

	public class EditText : TextView
	{
		public EditText (Context context) : base (context)
		{
		}
	}
}

namespace Android.Webkit
{
	// No renderer: it keeps the address it was told to load.
	public class WebView : View
	{
		public WebView (Context context) : base (context)
		{
		}

		public WebSettings Settings { get; } = new WebSettings ();
		public string Url { get; private set; }

		/// <summary>
		/// The client is dropped here; Android hands it the page loads of this view.
		/// </summary>
		public void SetWebViewClient (WebViewClient client)
		{
		}

		public void LoadUrl (string url) => Url = url;
	}

	public class WebSettings
	{
		public bool JavaScriptEnabled { get; set; }
	}

	public class WebViewClient
	{
	}
}
