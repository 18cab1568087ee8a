// Stand-in for an Android phone, which cannot run here: it launches the app's MainLauncher activity, runs
// its one UI thread, inflates its layouts, sends its requests where DEVICE_HOSTS says, and plays the
// touchscreen on a terminal.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android
{
	public static class Device
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		static readonly List<AlertDialog> dialogs = new List<AlertDialog> ();
		static Dictionary<string, string> hosts;
		static UiThread ui;
		static Assembly app;
		static Type resource;

		public static Activity Current { get; private set; }
		public static AlertDialog Dialog => dialogs.LastOrDefault ();
		public static string Browser { get; private set; }

		// DEVICE_HOSTS holds "host=base address" pairs, split by spaces.
		public static void Launch (Assembly application)
		{
			app = application;
			resource = app.GetTypes ().Single (t => t.Name == "Resource");
			Current = null;
			Browser = null;
			dialogs.Clear ();
			ui = new UiThread ();
			hosts = (Environment.GetEnvironmentVariable ("DEVICE_HOSTS") ?? "").Split (' ', StringSplitOptions.RemoveEmptyEntries)
				.Select (pair => pair.Split ('=', 2)).ToDictionary (pair => pair [0], pair => pair [1].TrimEnd ('/'));
			foreach (var host in hosts.Keys)
				foreach (var scheme in new [] { "http://", "https://" })
					WebRequest.RegisterPrefix (scheme + host + "/", new Redirect ());
			var main = app.GetTypes ().Single (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			OnUi (() => Start (new Intent (null, main)));
		}

		public static void Tap (string name)
		{
			var view = Find (name);
			OnUi (() => { if (view.Enabled) view.PerformClick (); });
		}

		public static void Type (string name, string text)
		{
			var field = Find (name) as EditText ?? throw new ArgumentException (name + " takes no typing");
			OnUi (() => field.Text = text);
		}

		public static void Press (string label)
		{
			var dialog = Dialog ?? throw new ArgumentException ("no dialog is open");
			var button = dialog.Buttons.FirstOrDefault (b => b.Label == label);
			if (button.Label == null)
				throw new ArgumentException ("the dialog has no button " + label);
			OnUi (() => {
				button.Handler?.Invoke (dialog, new DialogClickEventArgs ());
				dialogs.Remove (dialog);
			});
		}

		// A view of the open dialog, or of the activity where none is: by id name, or by number where it has no id.
		public static View Find (string name)
		{
			var views = Listed (Dialog != null ? Dialog.View : Current.Content);
			return views.FirstOrDefault (v => Name (v, views) == name) ?? throw new ArgumentException ("no view " + name);
		}

		public static int Run (Assembly application, TextReader input, TextWriter output)
		{
			try {
				Launch (application);
				while (true) {
					output.Write (Screen () + "> ");
					var line = input.ReadLine ();
					if (line == null || line.Trim () == "quit")
						return 0;
					var words = line.Split (' ', 3);
					try {
						if (words [0] == "tap" && words.Length == 2)
							Tap (words [1]);
						else if (words [0] == "type" && words.Length > 1)
							Type (words [1], words.Length > 2 ? words [2] : "");
						else if (words [0] == "press" && words.Length > 1)
							Press (line.Substring ("press ".Length));
						else
							output.WriteLine ("commands: tap VIEW | type VIEW TEXT | press BUTTON | quit");
					} catch (ArgumentException e) {
						output.WriteLine (e.Message);
					}
				}
			} catch (AggregateException e) {
				output.WriteLine ("crash: " + e.InnerException);
				return 1;
			}
		}

		public static string Screen ()
		{
			var screen = "activity: " + Current.GetType ().Name + "\n" + Describe (Current.Content);
			if (Dialog != null)
				screen += "dialog: " + Dialog.Title + "\n" + (Dialog.Message == null ? "" : "  " + Dialog.Message.Replace ("\r\n", "\n  ") + "\n")
					+ Describe (Dialog.View) + "  buttons: " + string.Join (" ", Dialog.Buttons.Select (b => "[" + b.Label + "]")) + "\n";
			return Browser == null ? screen : screen + "browser: " + Browser + "\n";
		}

		static string Describe (View root)
		{
			var views = Listed (root);
			return string.Concat (views.Select (v => "  " + Name (v, views) + ": " + v switch {
				TextView text => "\"" + text.Text + "\"",
				WebView web => web.Url + (web.Settings.JavaScriptEnabled ? " (JavaScript on)" : ""),
				_ => "",
			} + (v.Enabled ? "" : " (disabled)") + "\n"));
		}

		static List<View> Listed (View root) => Views (root).Where (v => !(v is LinearLayout)).ToList ();

		static string Name (View view, List<View> views) => view.Id != 0 ? Names ("Id").First (f => (int)f.GetValue (null) == view.Id).Name : (views.IndexOf (view) + 1).ToString ();

		static FieldInfo [] Names (string kind) => resource.GetNestedType (kind).GetFields ();

		internal static IEnumerable<View> Views (View root)
		{
			if (root == null)
				yield break;
			yield return root;
			foreach (var view in (root as LinearLayout)?.Children ?? new List<View> ())
				foreach (var inner in Views (view))
					yield return inner;
		}

		// The app's layouts travel in its assembly as layout/NAME, NAME being their Resource.Layout constant.
		internal static View Inflate (Context context, int layout)
		{
			var name = Names ("Layout").First (f => (int)f.GetValue (null) == layout).Name;
			using var stream = app.GetManifestResourceStream ("layout/" + name) ?? throw new FileNotFoundException ("no layout resource " + name);
			return Build (context, XElement.Load (stream));
		}

		static View Build (Context context, XElement element)
		{
			var type = typeof (View).Assembly.GetTypes ().Single (t => t.Name == element.Name.LocalName && typeof (View).IsAssignableFrom (t));
			var view = (View)Activator.CreateInstance (type, context);
			var id = (string)element.Attribute (android + "id");
			if (id != null)
				view.Id = (int)Names ("Id").Single (f => f.Name == id.Substring ("@+id/".Length)).GetValue (null);
			if (view is TextView text)
				text.Text = (string)element.Attribute (android + "text") ?? "";
			foreach (var child in element.Elements ())
				((LinearLayout)view).AddView (Build (context, child));
			return view;
		}

		internal static void Start (Intent intent)
		{
			// An intent with no activity type starts nothing here: the text of its data is kept as
			// Browser, where Android would open a browser app.
			if (intent.Activity == null) {
				Browser = intent.Data.ToString ();
				return;
			}
			Post (() => {
				var activity = (Activity)Activator.CreateInstance (intent.Activity);
				Current = activity;
				activity.Create ();
			});
		}

		internal static void Show (AlertDialog dialog) => dialogs.Add (dialog);

		internal static void Post (Action action) => ui.Post (_ => action (), null);

		// Runs the action on the UI thread, then waits until the app is idle; what the app throws is a crash.
		static void OnUi (Action action)
		{
			try {
				ui.Run (action);
			} catch (Exception e) {
				throw new AggregateException (e);
			}
		}

		sealed class Redirect : IWebRequestCreate
		{
			public WebRequest Create (Uri uri) => hosts.TryGetValue (uri.Host, out var target)
				? WebRequest.Create (target + uri.PathAndQuery) : WebRequest.CreateHttp (uri);
		}

		// Android's main looper: taps, posts and the continuations of async handlers all run here, one at a time.
		sealed class UiThread : SynchronizationContext
		{
			readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
			int running;

			public override void Post (SendOrPostCallback callback, object state) => queue.Add (() => callback (state));
			public override void OperationStarted () => Interlocked.Increment (ref running);
			public override void OperationCompleted () => Interlocked.Decrement (ref running);

			public void Run (Action action)
			{
				var previous = SynchronizationContext.Current;
				SetSynchronizationContext (this);
				try {
					queue.Add (action);
					// Unlike Android's looper, which never returns, this one stops once nothing is
					// queued and no async operation counted through OperationStarted is pending,
					// and it gives up with a TimeoutException after two minutes.
					var deadline = DateTime.UtcNow.AddMinutes (2);
					while (queue.Count > 0 || Volatile.Read (ref running) > 0) {
						if (queue.TryTake (out var next, 100))
							next ();
						else if (DateTime.UtcNow > deadline)
							throw new TimeoutException ("the app is still busy after two minutes");
					}
				} finally {
					SetSynchronizationContext (previous);
				}
			}
		}
	}
}
