// Stand-in for the Android launcher: hands the app to the stand-in device, whose touchscreen is this terminal.
return Android.Device.Run (System.Reflection.Assembly.Load ("rankingforecast"), System.Console.In, System.Console.Out);
