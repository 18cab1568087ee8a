/*
 * Calculator screen that estimates a rank from a score and an average, and can fill in the average
 * from a downloaded text file. The calculation adds five to the score, takes the rounded third of
 * its gap to the average, and subtracts that from 50. The download writes the shared text field on
 * a worker thread, and the UI thread then reads that field to pick a dialog or fill the average
 * box.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Net;
using System.Threading.Tasks;

namespace rankingforecast
{
	[Activity (Label = "順位予想ツール Ver.1.1", Icon = "@drawable/icon")]			
	public class Activityfour : Activity
	{
		/// <summary>
		/// Written by the download task and read after it is awaited; an empty value means the
		/// download failed or returned nothing.
		/// </summary>
		private string text = "";
		protected override void OnCreate (Bundle savedInstanceState)
		{
			
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.Non_detailed);

			Button calculate = FindViewById<Button> (Resource.Id.backward);
			Button backward = FindViewById<Button> (Resource.Id.forward);
			Button averageget = FindViewById<Button> (Resource.Id.averageget);
			EditText edit_score = FindViewById<EditText> (Resource.Id.edit_score);
			EditText edit_average = FindViewById<EditText> (Resource.Id.edit_average);
			TextView result_number = FindViewById<TextView> (Resource.Id.result_number);
		
			calculate.Click += delegate
			{
				if(!int.TryParse(edit_score.Text, out int number) || !int.TryParse(edit_average.Text, out int average)) {
					AlertDialog.Builder builder = new AlertDialog.Builder(this);
					builder.SetTitle("エラー No.040");
					builder.SetMessage("すべての項目を入力してください");
					builder.SetPositiveButton("OK",(sender, args) =>
						{
						});
					builder.Show();
				} else {

					int SumNumber = 0;
					double result_one = 0;
					int result = 0;
				
				//合計点を計算
				SumNumber = (number + 1) + (number + 2) + (number + 3) + (number + 4) + (number + 5) + (number + 6) + (number + 7) + (number + 8) + (number + 9) + (number + 10);
					// The ten terms sum to 10×score+55, so integer division yields score+5 for
					// non-negative scores, e.g. 60 → 655/10 = 65.
					SumNumber = SumNumber / 10;

					//順位計算
					try 
					{
						result = SumNumber - average;
						result_one = ToHalfAdjust (result / 3.0, 0);

					}
					catch
					{
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("計算エラー No.041");
						builder.SetMessage("計算に失敗しました");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
					}
					result = int.Parse (result_one.ToString ());
					// Example: score 60 and average 59 give 65-59 = 6 and 6/3 = 2, so the rank is
					// 50-2 = 48位. A rounded gap above 50 makes the rank negative and shows error
					// 042.
					result = 50 - result;
					if (0 <= result.ToString ().IndexOf ("-")) 
					{
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("計算エラー No.042");
						builder.SetMessage("合計点が参照できません");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
						builder.Show();
					} else {
						result_number.Text = result + "位";
					}
					
				}

			};
			//平均点を自動入力ボタン
			averageget.Click += async delegate
			{
				
				averageget.Text = "取得中です...";
				averageget.Enabled = false;
				// Yields to the UI loop for 100 ms, so the new caption and disabled state can be
				// drawn before the blocking download starts on a worker thread.
				await Task.Delay (100);
				WebClient wc = new WebClient ();
				await Task.Run (() => {
				try
				{
						//平均点を取得開始
						text = wc.DownloadString ("https://files.example/ranking_app.txt");
				}
				catch
				{
						text = "";
				}
				});
				// The awaited continuation runs back on the UI thread, so the dialogs and the text
				// box can be touched here. The downloaded text is copied as-is, and the
				// calculation's TryParse rejects it later if it is not an integer.
				if (text == "")
				{
					AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("接続エラー No.043");
						builder.SetMessage("接続に失敗しました\r\n平均点を自動入力するにはインターネットに接続されている必要があります");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
							builder.Show();
				} 
				else if (text == "anything")
				{
					AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("平均点データがありません No.044");
						builder.SetMessage("最新の定期テスト情報がありません");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
							builder.Show();
				}
				else
				{
					//平均点自動入力を適用
					edit_average.Text = text;
					
				}
					//平均点取得終了
					averageget.Text = "平均点を自動入力";
					// Reached on all three branches, so the button is re-enabled once the download
					// attempt ends.
					averageget.Enabled = true;
			};

			backward.Click += delegate
			{
				//遷移先設定開始
				var intent2 = new Intent(this, typeof(Activitytwo));
						StartActivity(intent2);
			};

			
		}

		//四捨五入機能
		public static double ToHalfAdjust(double dValue, int iDigits)
		{
			 double dCoef = System.Math.Pow(10, iDigits);
			
		    return dValue > 0 ? System.Math.Floor(dValue * dCoef + 0.5) / dCoef :
		                       System.Math.Ceiling(dValue * dCoef - 0.5) / dCoef;
		}
	}
}
