/*
 * Calculator screen that estimates a rank from a score and an average, and can fetch the average
 * from a downloaded text file. The rank is 50 minus the score-to-average gap divided by three and
 * rounded half away from zero, with no score offset. The download handler writes the shared text
 * field on a worker thread, and the UI thread then reads it to pick a dialog or fill the average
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
	public class Activitythree : Activity
	{
		/// <summary>
		/// Shared between the download task and its awaited continuation; empty means a failure or
		/// an empty response.
		/// </summary>
		private string text = "";
		protected override void OnCreate (Bundle savedInstanceState)
		{
			
			base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.Forwording);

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
					builder.SetTitle("エラー No.035");
					builder.SetMessage("すべての項目を入力してください");
					builder.SetPositiveButton("OK",(sender, args) =>
						{
						});
					builder.Show();
				}else {

					int result = 0;
					double result_one = 0;
				

					try 
					{
						//数値計算
						result = number - average;
						// Dividing by 3.0 makes the gap a double, so it keeps its fraction until
						// rounding.
						result_one = ToHalfAdjust (result / 3.0, 0);
					}
					catch
					{
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("計算エラー No.036");
						builder.SetMessage("計算に失敗しました");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
					}
					//計算を整える
					result = int.Parse (result_one.ToString ());
					// result_one is whole-valued, so its text has no decimal point and parses back
					// to an int. Example: score 80 and average 65 give 15/3 = 5 and rank 45; score
					// 65 and average 80 give -5 and rank 55.
					result = 50 - result;
					//マイナスの値だった場合出力できないのでエラー出力
					if (0 <= result.ToString ().IndexOf ("-")) 
					{
						// Reached when the rounded gap exceeds 50, e.g. score 200 and average 40:
						// 160/3 ≈ 53.3 rounds to 53, giving -3.
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("計算エラー No.37");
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
			averageget.Click += async delegate
			{
				
				averageget.Text = "取得中です...";
				averageget.Enabled = false;
				// Yields to the UI loop for 100 ms, so the busy caption and disabled button can be
				// drawn before the blocking download runs on a worker thread.
				await Task.Delay (100);
				//平均点を取得開始
				WebClient wc = new WebClient ();
				await Task.Run (() => {
				try
				{
						//サーバーから平均点を取得
						text = wc.DownloadString ("https://files.example/ranking_app.txt");
				}
				catch
				{
						text = "";
				}
				});
				if (text == "")
				{
						//エラー時
					AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("接続エラー No.038");
						builder.SetMessage("接続に失敗しました\r\n平均点を自動入力するにはインターネットに接続されている必要があります");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
							builder.Show();
				} 
				else if (text == "anything")
				{
						//データ無し表示
					AlertDialog.Builder builder = new AlertDialog.Builder(this);
						builder.SetTitle("平均点データがありません No.039");
						builder.SetMessage("最新の定期テスト情報がありません");
						builder.SetPositiveButton("OK",(sender, args) =>
							{
							});
							builder.Show();
				}
				else
				{
					//エラーが出なかった時
					edit_average.Text = text;
					
				}
					//読み込み終わり
					averageget.Text = "平均点を自動入力";
					averageget.Enabled = true;
			};
			backward.Click += delegate
			{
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
