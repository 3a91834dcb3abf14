/*
 * Formats an integer as a currency string for a chosen culture, once when the state is entered.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Globalization;

namespace HutongGames.PlayMaker.Actions {
	public class IntToCurrencyString : FsmStateAction {
		[RequiredField]
        public FsmInt value;
		[RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmString storeString;
        public string culture= "en-US";
        [Tooltip("小数位数.")]
        public int digits= 2;

		public override void OnEnter () {
            // A newly built CultureInfo has a writable NumberFormat, so CurrencyDecimalDigits can
            // be set on it. An unknown culture name throws.
            var provider= new CultureInfo(culture, false);
            System.Globalization.NumberFormatInfo currencyFormat = provider.NumberFormat;
            currencyFormat.CurrencyDecimalDigits= digits;

            // With "en-US" and digits 2, 1234 gives "$1,234.00".
            storeString.Value= value.Value.ToString ("C", currencyFormat);
            Finish();
        }

        public override void Reset () {
            value = null;
            storeString = null;
            culture = "en-US";
            digits = 2;
        }
    }
}
