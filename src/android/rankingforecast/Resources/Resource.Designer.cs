#pragma warning disable 1591

namespace rankingforecast
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int Icon = 2130837504;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f07001d
			public const int MyButton = 2131034141;
			
			// aapt resource value: 0x7f070002
			public const int button1 = 2131034114;
			
			// aapt resource value: 0x7f070004
			public const int button2 = 2131034116;
			
			// aapt resource value: 0x7f070005
			public const int button3 = 2131034117;
			
			// aapt resource value: 0x7f070008
			public const int button4 = 2131034120;
			
			// aapt resource value: 0x7f070007
			public const int button5 = 2131034119;
			
			// aapt resource value: 0x7f070006
			public const int button6 = 2131034118;
			
			// aapt resource value: 0x7f07000c
			public const int editText1 = 2131034124;
			
			// aapt resource value: 0x7f07000e
			public const int editText2 = 2131034126;
			
			// aapt resource value: 0x7f070009
			public const int linearLayout1 = 2131034121;
			
			// aapt resource value: 0x7f070013
			public const int linearLayout10 = 2131034131;
			
			// aapt resource value: 0x7f070017
			public const int linearLayout11 = 2131034135;
			
			// aapt resource value: 0x7f070018
			public const int linearLayout12 = 2131034136;
			
			// aapt resource value: 0x7f070012
			public const int linearLayout13 = 2131034130;
			
			// aapt resource value: 0x7f07000a
			public const int linearLayout2 = 2131034122;
			
			// aapt resource value: 0x7f07000b
			public const int linearLayout3 = 2131034123;
			
			// aapt resource value: 0x7f07000d
			public const int linearLayout4 = 2131034125;
			
			// aapt resource value: 0x7f07000f
			public const int linearLayout5 = 2131034127;
			
			// aapt resource value: 0x7f070019
			public const int linearLayout6 = 2131034137;
			
			// aapt resource value: 0x7f070016
			public const int linearLayout7 = 2131034134;
			
			// aapt resource value: 0x7f070015
			public const int linearLayout8 = 2131034133;
			
			// aapt resource value: 0x7f070014
			public const int linearLayout9 = 2131034132;
			
			// aapt resource value: 0x7f07001a
			public const int space1 = 2131034138;
			
			// aapt resource value: 0x7f070001
			public const int space2 = 2131034113;
			
			// aapt resource value: 0x7f070000
			public const int textView1 = 2131034112;
			
			// aapt resource value: 0x7f070003
			public const int textView2 = 2131034115;
			
			// aapt resource value: 0x7f07001c
			public const int textView3 = 2131034140;
			
			// aapt resource value: 0x7f070010
			public const int textView4 = 2131034128;
			
			// aapt resource value: 0x7f070011
			public const int textView5 = 2131034129;
			
			// aapt resource value: 0x7f07001b
			public const int webView1 = 2131034139;
			
			// aapt resource value: 0x7f07001e
			public const int backward = 2131034142;
			
			// aapt resource value: 0x7f07001f
			public const int forward = 2131034143;
			
			// aapt resource value: 0x7f070020
			public const int averageget = 2131034144;
			
			// aapt resource value: 0x7f070021
			public const int edit_score = 2131034145;
			
			// aapt resource value: 0x7f070022
			public const int edit_average = 2131034146;
			
			// aapt resource value: 0x7f070023
			public const int result_number = 2131034147;
			
			// aapt resource value: 0x7f070024
			public const int softIntroduction = 2131034148;
			
			// aapt resource value: 0x7f070025
			public const int bugButton = 2131034149;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int layout2 = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int layout3 = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int layout4 = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int layout5 = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int layout6 = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int layout7 = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int layout8 = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Main = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int Forwording = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Non_detailed = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int Detailed = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int Special = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int Settings = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int WebView = 2130903053;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}

#pragma warning restore 1591
