#pragma warning disable 1591

namespace BasicInchCalculator {
	
	
	/// <summary>
	///  Класс ресурсов, доступных программным путем, который автоматически создает и поддерживает
	///  Основное действие.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public Resource() {
		}
		
		public class Attribute {
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int calculator = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int Icon = 2130837505;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f050002
			public const int lbError = 2131034114;
			
			// aapt resource value: 0x7f050013
			public const int rb0 = 2131034131;
			
			// aapt resource value: 0x7f05000f
			public const int rb1 = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int rb2 = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int rb3 = 2131034129;
			
			// aapt resource value: 0x7f05000b
			public const int rb4 = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int rb5 = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int rb6 = 2131034125;
			
			// aapt resource value: 0x7f050007
			public const int rb7 = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int rb8 = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int rb9 = 2131034121;
			
			// aapt resource value: 0x7f050016
			public const int rbAprox = 2131034134;
			
			// aapt resource value: 0x7f050029
			public const int rbClear = 2131034153;
			
			// aapt resource value: 0x7f050027
			public const int rbCubic = 2131034151;
			
			// aapt resource value: 0x7f050024
			public const int rbDec = 2131034148;
			
			// aapt resource value: 0x7f050028
			public const int rbDelete = 2131034152;
			
			// aapt resource value: 0x7f050012
			public const int rbDivision = 2131034130;
			
			// aapt resource value: 0x7f05002a
			public const int rbEqual = 2131034154;
			
			// aapt resource value: 0x7f05001d
			public const int rbF128 = 2131034141;
			
			// aapt resource value: 0x7f05001a
			public const int rbF16 = 2131034138;
			
			// aapt resource value: 0x7f050017
			public const int rbF2 = 2131034135;
			
			// aapt resource value: 0x7f05001e
			public const int rbF256 = 2131034142;
			
			// aapt resource value: 0x7f05001b
			public const int rbF32 = 2131034139;
			
			// aapt resource value: 0x7f050018
			public const int rbF4 = 2131034136;
			
			// aapt resource value: 0x7f05001c
			public const int rbF64 = 2131034140;
			
			// aapt resource value: 0x7f050019
			public const int rbF8 = 2131034137;
			
			// aapt resource value: 0x7f050014
			public const int rbFoot = 2131034132;
			
			// aapt resource value: 0x7f050025
			public const int rbFrac = 2131034149;
			
			// aapt resource value: 0x7f050015
			public const int rbInch = 2131034133;
			
			// aapt resource value: 0x7f050005
			public const int rbM = 2131034117;
			
			// aapt resource value: 0x7f050003
			public const int rbMC = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int rbMR = 2131034116;
			
			// aapt resource value: 0x7f050026
			public const int rbMeter = 2131034150;
			
			// aapt resource value: 0x7f050022
			public const int rbMils = 2131034146;
			
			// aapt resource value: 0x7f05000a
			public const int rbMinus = 2131034122;
			
			// aapt resource value: 0x7f05000e
			public const int rbMultiplication = 2131034126;
			
			// aapt resource value: 0x7f050006
			public const int rbPlus = 2131034118;
			
			// aapt resource value: 0x7f050020
			public const int rbPwr2 = 2131034144;
			
			// aapt resource value: 0x7f050021
			public const int rbPwr3 = 2131034145;
			
			// aapt resource value: 0x7f05001f
			public const int rbRoot = 2131034143;
			
			// aapt resource value: 0x7f050023
			public const int rbSquare = 2131034147;
			
			// aapt resource value: 0x7f050000
			public const int table_radButtons = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int tbDisplay = 2131034113;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Main = 2130903040;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f040000
			public const int ApplicationName = 2130968576;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
