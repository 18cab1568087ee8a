/*
 * Calculator screen that turns a score and an average into a signed rank value: their difference
 * divided by three, rounded half away from zero, shown as ＋n位 or －n位. The view with id backward
 * runs the calculation, and the view with id forward opens Activitytwo.
 */
using System;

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
	public class Activityfive : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.Detailed);

			Button calculate = FindViewById<Button> (Resource.Id.backward);
			Button backward = FindViewById<Button> (Resource.Id.forward);
			Button averageget = FindViewById<Button> (Resource.Id.averageget);
			EditText edit_score = FindViewById<EditText> (Resource.Id.edit_score);
			EditText edit_average = FindViewById<EditText> (Resource.Id.edit_average);
			TextView result_number = FindViewById<TextView> (Resource.Id.result_number);

			
			//計算ボタン
			calculate.Click += delegate
			{
				// If either field is empty or not an integer, the error dialog appears and nothing
				// is calculated.
				if(!int.TryParse(edit_score.Text, out int number) || !int.TryParse(edit_average.Text, out int average)) {
					AlertDialog.Builder builder = new AlertDialog.Builder(this);
					builder.SetTitle("エラー No.045");
					builder.SetMessage("すべての項目を入力してください");
					builder.SetPositiveButton("OK",(sender, args) =>
						{
						});
					builder.Show();
				} else {
				
					int result = 0;
					//値計算
					try
					{
						result = number - average;
						// Example: score 70 and average 62 give 8; 8/3 ≈ 2.67 rounds to 3 and
						// shows as ＋3位. Score 60 and average 65 give -5/3 ≈ -1.67, which rounds to
						// -2 and shows as －2位.
						result = (int) ToHalfAdjust (result / 3.0, 0);
					}
					catch
					{
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("計算エラー No.046");
						builder.SetMessage("計算に失敗しました");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
					}
					string withoutSign = "";
					// A minus sign in the text marks a negative value; it is stripped so the
					// full-width minus can be prefixed instead.
					if (0 <= result.ToString ().IndexOf ("-")) 
					{
						//値が0未満
					withoutSign = result.ToString ().Replace ("-", "");
					result_number.Text = "－"+withoutSign+"位";
					} else {
						//値が0もしくはそれ以上
						result_number.Text ="＋"+ result + "位";
					}
				}
			};

			backward.Click += delegate
			{
				var intent2 = new Intent (this, typeof(Activitytwo));
						StartActivity (intent2);
			};
		}

		//四捨五入機能
		public static double ToHalfAdjust(double dValue, int iDigits)
		{
			 double dCoef = System.Math.Pow(10, iDigits);
			
		    // Rounds halves away from zero, unlike Math.Round's default banker's rounding: 2.5
		    // gives 3, -2.5 gives -3, and 0 takes the Ceiling branch and stays 0.
		    return dValue > 0 ? System.Math.Floor(dValue * dCoef + 0.5) / dCoef :
		                       System.Math.Ceiling(dValue * dCoef - 0.5) / dCoef;
		}
	}
}
