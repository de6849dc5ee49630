using System;
using System.Collections.Generic;
using System.Linq;

namespace SytaNor.Sms
{
    /// <summary>
    /// Base for outgoing messages. Derived classes supply the per-instance counts, and the static
    /// helpers below can be used without an instance.
    /// </summary>
    public abstract class CommonSms
    {

        public enum SmsTypeEnum
        {
            Common,
            Ebooking,
        }


        public enum ProtocolEnum
        {
            Send, Delete, Error, None
        }
        public enum StatusServerEnum
        {
            OK, Error, None
        }
        /// <summary>
        /// Returns "characters/parts" from a bare count. Zero or negative counts give "0/0". Any
        /// exception is swallowed and also gives "0/0".
        /// </summary>
        public static string CountSmsCharsStatic(int pocetZnaku)
        {
            string retVal = "0/0";
            try
            {
                if (pocetZnaku > 0)
                {
                    int pocetPortion = CountSmsPortionsStatic(pocetZnaku);                                       
                    retVal = string.Format("{0}/{1}", pocetZnaku, pocetPortion);
                }
            }
            catch
            {
            }
            return retVal;
        }
        /// <summary>
        /// Rounds up to whole 160-character parts: 0 gives 0, 160 gives 1, 161 gives 2.
        /// </summary>
        public static int CountSmsPortionsStatic(int pocetZnaku)
        {            
            //`docs tu`http://msdn.microsoft.com/cs-cz/library/0ebtbkkc(v=vs.100).aspx
            return (pocetZnaku + 160 - 1) / 160;
        }
        /// <summary>
        /// Returns "characters/parts". A trailing "*" marks that the text would go out as Unicode
        /// with 70 characters per part.
        /// </summary>
        public static string CountSmsCharsStatic(string fullTextSms, bool diacriticsSupported)
        {
            int pocetZnaku = 0;
            bool hasNonGsmChar = false;

            // These characters are sent as ESC plus a character, so each one takes two positions
            // in the 160-character limit.
            List<char> specialChars = new List<char>(new char[] { '|', '^', '{', '}', '€', '[', ']', '~', '\\' });

            
            foreach (char znak in fullTextSms)
            {              
                // Any character above '~' counts as outside the GSM set. This includes every
                // diacritic.
                if (znak > '~')
                {
                    hasNonGsmChar = true;
                }
                pocetZnaku++;//o jeden prodlužuju i když ESC+znak
                if (specialChars.Contains(znak))
                {
                    pocetZnaku++;
                }
            }
            if (diacriticsSupported)
            {
                if (hasNonGsmChar) //obsahuje znaky mimo GSM
                {
                    // In Unicode mode escapes cost nothing extra, so the escape-inflated count is
                    // discarded. For example, 71 characters with one 'č' give "71/2*".
                    pocetZnaku = fullTextSms.Length;
                    int portioncount = (pocetZnaku + 70 - 1) / 70;// http://msdn.microsoft.com/cs-cz/library/0ebtbkkc(v=vs.100).aspx
                    return string.Format("{0}/{1}*", pocetZnaku, portioncount);
                }
                else//všechny znaky jsou z GSM charsetu
                {
                    int portioncount = (pocetZnaku + 160 - 1) / 160;// http://msdn.microsoft.com/cs-cz/library/0ebtbkkc(v=vs.100).aspx
                    return string.Format("{0}/{1}", pocetZnaku, portioncount);
                }
            }
            else //nelze kodovat diakritiku a dalsi znaky mimo GSM
            {
                // Without diacritics support, non-GSM text is still counted at 160 per part. Only
                // the escaped characters add to the length.
                int portioncount = (pocetZnaku + 160 - 1) / 160;// http://msdn.microsoft.com/cs-cz/library/0ebtbkkc(v=vs.100).aspx
                return string.Format("{0}/{1}", pocetZnaku, portioncount);
            }
        }


        public abstract string CountSmsChars { get; }
        public abstract int CountSmsPortions { get; }

        /// <summary>
        /// Reuses the string form of the count, dropping the "*" so that the part number parses in
        /// both modes.
        /// </summary>
        public static int CountSmsPortionsStatic(string fullTextSms, bool diacriticsSupported)
        {
            int retVal = fullTextSms.Length > 0 ? 1 : 0;
            string[] pole = CountSmsCharsStatic(fullTextSms, diacriticsSupported).Replace("*", "").Split('/');

            if (pole.Length > 1)
                int.TryParse(pole[1].Trim(), out retVal);

            return retVal;
        }
        /// <summary>
        /// Formats a number for display. The last six digits are split 3+3, and the digits in front
        /// are grouped by how many there are. For example, "420123456789" gives "420 123 456 789".
        /// </summary>
        public static string FormatMobileTermStatic(string mobileTerm)
        {
            string retVal = "";
            // Shorter numbers are returned unchanged.
            if (mobileTerm.Length >= 9)//format číslo roamingové
            {
                try
                {
                    // A 9-digit local number leaves a 3-digit front, so "123456789" gives "123 456
                    // 789".
                    retVal = " " + mobileTerm.Substring(mobileTerm.Length - 6, 3) + " " + mobileTerm.Substring(mobileTerm.Length - 3, 3);
                    string pred = mobileTerm.Substring(0, mobileTerm.Length - 6);
                    switch (pred.Length)
                    {
                        case 3:
                        case 4:
                            retVal = pred + retVal;//volací kód nebo SMS brána - bez mezery
                            break;
                        case 6:
                            retVal = pred.Substring(0, 3) + " " + pred.Substring(3, 3) + retVal;//mezera mezi segmenty volacího kódu                               
                            break;
                        // A 14-digit number with 00 leaves 8 in front, so "00420123456789" gives
                        // "00420 123 456 789".
                        case 8://roamingové číslo, kód 420,421 nahrazen kódem země
                            retVal = pred.Substring(0, 5) + " " + pred.Substring(5, 3) + retVal;//mezera mezi segmenty volacího kódu                               
                            break;
                        default:
                            retVal = pred + retVal;
                            break;
                    }

                }
                catch
                {
                }
            }
            else //formát krátké číslo (SMS brány, hlasová schránka, linky od 3 do 8 znaků)
            {
                retVal = mobileTerm;
            }

            return retVal;
        }
        /// <summary>
        /// Normalizes a number to digits only and sets error when its length and prefix match no
        /// accepted form. The returned string is meaningful only when error is false.
        /// </summary>
        public static string ControlMobileTermStatic(string mobileTerm, bool roamingIsEnabled, ref bool error)
        {
            string retVal = "";
            // Error starts as true and is cleared at once inside the try. The catch sets it again,
            // so an exception (for example, null input) always reports an error.
            error = true;

            try
            {
                error = false;
                mobileTerm = mobileTerm.Trim();

                // Only digits are kept. All spacing, punctuation and '+' are dropped here, so
                // every later check sees a pure digit string.
                foreach (char znak in mobileTerm.ToCharArray())
                {
                    if (char.IsDigit(znak))
                    {
                        retVal += znak.ToString();
                    }
                }

                // The starting value is always replaced by the switch below. Environments other
                // than CZ and SK fall back to 420.
                string intPrefix = LocalizerName.INTERNATIONAL_PREFIX;
                switch (Localizer.Environment)
                {
                    case SmsEnviroment.CZ:
                        intPrefix = "420";
                        break;
                    case SmsEnviroment.SK:
                        intPrefix = "421";
                        break;
                    default:
                        intPrefix = "420";
                        break;
                }

                // The length of the digit string decides the format. Only 9, 10, 12 and 14 digits
                // can pass.
                switch (retVal.Length)//podle délky se určí, zda je sroamingem nebo bez predčíslí
                {                    
                    case 9://lokální formát bez předčíslí
                        error = false;
                        break;
                    case 10: //lokální formát zacínající 0                                              
                        // A 10-digit number is accepted only with a leading 0, which is removed to
                        // give the 9-digit local form.
                        if (retVal.Substring(0, 1) == "0")//odeberou se úvodní nuly
                        {
                            retVal = retVal.Substring(1);
                            error = false;
                        }
                        else
                        {
                            error = true;
                        }
                        break;
                    case 11://000 + 8 znaků 
                        // Eleven digits are always rejected.
                        error = true;//možný 11 znaků celkem jsou pouze ve formátu 0CC + XXXXXXXX  a mobil nemá předčíslí 0CC
                        break;
                    case 12: //znak délky normánlího prefixu                         
                        // The home prefix is stripped to the 9-digit local form. The other of 420
                        // and 421 is kept with its full 12 digits. For example, in SK,
                        // "421912345678" becomes "912345678" but "420601234567" stays as it is.
                        if (retVal.Substring(0, 3) == intPrefix)//Prefix CZ/SK maji vždy 3 znaky
                        {
                            retVal = retVal.Substring(3);
                            error = false;
                        }
                        else if (retVal.Substring(0, 3) == "420")
                        {
                            retVal = retVal.Substring(0);
                            error = false;
                        }
                        else if (retVal.Substring(0, 3) == "421")
                        {
                            retVal = retVal.Substring(0);
                            error = false;
                        }
                        else if (retVal.Substring(0, 2) == "48")
                        {
                            retVal = retVal.Substring(0);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 2) == "49")
                        {
                            retVal = retVal.Substring(0);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 2) == "36")
                        {
                            retVal = retVal.Substring(0);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 2) == "43")
                        {
                            retVal = retVal.Substring(0);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 3) == "380")
                        {
                            retVal = retVal.Substring(0);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else
                        {
                            error = true;
                        }
                        break;
                    case 13: //znak délky normánlího prefixu s plus                        
                        // These comparisons look for '+', but the digit filter above has already
                        // removed it, so no branch here can match and every 13-digit number ends
                        // up in the final else.
                        if (retVal.Substring(0, 4) == "+" + intPrefix)
                        {
                            retVal = retVal.Substring(4);
                            error = false;
                        }
                        else if (retVal.Substring(0, 4) == "+420")
                        {
                            retVal = retVal.Substring(1);
                            error = false;
                        }
                        else if (retVal.Substring(0, 4) == "+421")
                        {
                            retVal = retVal.Substring(1);
                            error = false;
                        }
                        else if (retVal.Substring(0, 3) == "+48")
                        {
                            retVal = retVal.Substring(1);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 3) == "+49")
                        {
                            retVal = retVal.Substring(1);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 3) == "+36")
                        {
                            retVal = retVal.Substring(1);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 3) == "+43")
                        {
                            retVal = retVal.Substring(1);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 4) == "+380")
                        {
                            retVal = retVal.Substring(1);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else
                        {
                            error = true;
                        }                                               
                        break;

                    case 14: //znak délky normánlího prefixu s ++
                        // With a leading 00, the home prefix is stripped along with 00, leaving
                        // the local form. Every other listed prefix loses only 00, so it ends up
                        // in the same 12-digit form as the case above. For example,
                        // "00420601234567" becomes "601234567" in CZ.
                        if (retVal.Substring(0, 5) == "00" + intPrefix)
                        {
                            retVal = retVal.Substring(5);
                            error = false;
                        }
                        else if (retVal.Substring(0, 5) == "00420")
                        {
                            retVal = retVal.Substring(2);
                            error = false;
                        }
                        else if (retVal.Substring(0, 5) == "00421")
                        {
                            retVal = retVal.Substring(2);
                            error = false;
                        }
                        else if (retVal.Substring(0, 4) == "0048")
                        {
                            retVal = retVal.Substring(2);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 4) == "0049")
                        {
                            retVal = retVal.Substring(2);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 4) == "0036")
                        {
                            retVal = retVal.Substring(2);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 4) == "0043")
                        {
                            retVal = retVal.Substring(2);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else if (retVal.Substring(0, 5) == "00380")
                        {
                            retVal = retVal.Substring(2);
                            error = !roamingIsEnabled;// pokud je aktivní podpora Roaming, tak je to OK
                        }
                        else
                        {
                            error = true;
                        }                                  
                        break;
                    default://délka bez predčíslí neodpovídá žádnému formátu
                        error = true;
                        break;
                }
            }
            catch
            {
                error = true;
            }

            return retVal;
        }              
    }
}
