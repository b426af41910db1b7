using System;
using System.Text;
using System.Web.Script.Serialization;
using System.Globalization;
using System.Xml;

namespace GenericFramework
{
    public static class OtherExtension
    {
        /// <summary>
        /// Finds value in the builder without converting it to a string first. Returns the index of
        /// the first match at or after startIndex, or -1 if there is none. When ignoreCase is set,
        /// each character is lowered with the current culture.
        /// </summary>
        public static int IndexOf(this StringBuilder sb, string value,
           int startIndex = 0, bool ignoreCase = false)
        {
            int index;
            int length = value.Length;
            // The search stops at the last start position where the whole value still fits. For a
            // builder of length 10 and a value of length 3 this is 8, so starts 0 through 7 are
            // tried.
            int maxSearchLength = (sb.Length - length) + 1;

            if (ignoreCase)
            {
                for (int i = startIndex; i < maxSearchLength; ++i)
                {
                    if (Char.ToLower(sb[i]) == Char.ToLower(value[0]))
                    {
                        index = 1;
                        while ((index < length) && (Char.ToLower(sb[i + index]) == Char.ToLower(value[index])))
                            ++index;

                        if (index == length) return i;
                    }
                }

                return -1;
            }

            for (int i = startIndex; i < maxSearchLength; ++i)
            {
                if (sb[i] == value[0])
                {
                    index = 1;
                    while ((index < length) && (sb[i + index] == value[index]))
                        ++index;

                    if (index == length) return i;
                }
            }

            return -1;
        }

        ///<summary>
        ///<para>If timeSpan is null the method will return null.</para>
        ///<para>Get the equivalent in Minutes to the Timespan. Fractions of minutes are rounded to the nearest minute.</para>
        ///</summary>
        public static Int32? GetTotalMinutes(this TimeSpan? timeSpan)
        {
            if (timeSpan == null)
            {
                return null;
            }
            // Convert.ToInt32 rounds to the nearest whole number, and halves go to the even
            // number. So 1.5 minutes gives 2, and 2.5 minutes also gives 2.
            return Convert.ToInt32(timeSpan.Value.TotalMinutes);
        }

        /// <summary>
        /// Serializes the DateTime as a javascript Date constructor call
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string SerializeDate(this JavaScriptSerializer javaScriptSerializer, DateTime date)
        {
            // The parts are written exactly as stored, with no time zone conversion. The browser's
            // Date constructor then reads them as its own local time, so March 15 at 10:05 becomes
            // new Date(y,2,15,10,5,0,0).
            string serializedString = "new Date("
                        + date.Year + ","
                        + (date.Month - 1) + "," // Month is zero-indexed in javascript
                        + date.Day + ","
                        + date.Hour + ","
                        + date.Minute + ","
                        + date.Second + ","
                        + date.Millisecond + ")";
            return serializedString;
        }

        /// <summary>
        /// Serializes a nullable date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string SerializeDate(this JavaScriptSerializer javaScriptSerializer, DateTime? date)
        {
            // A missing date is written as the JavaScript literal null.
            return date != null ? SerializeDate(javaScriptSerializer, date.Value) : "null";
        }

        public static string RemoveDiacritics(this String stringToStrip)
        {
            // FormD splits an accented letter into its base letter plus combining marks. The marks
            // are dropped and FormC recombines what is left, so "é" becomes "e".
            String normalizedString = stringToStrip.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; i++)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(normalizedString[i]) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(normalizedString[i]);
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        
        public static string RemoveInvalidXmlChars(this string inputString)
        {
            // Null, empty and whitespace-only strings are returned unchanged.
            if (String.IsNullOrWhiteSpace(inputString))
            {
                return inputString;
            }

            var validXml = new StringBuilder(inputString.Length);
            for (int i = 0; i < inputString.Length; i++)
            {
                var current = inputString[i];
                // Each UTF-16 unit is tested on its own, except that a valid surrogate pair (a
                // character outside the basic plane) is kept as a whole; a lone half is dropped.
                if (XmlConvert.IsXmlChar(current))
                {
                    validXml.Append(current);
                }
                else if (i + 1 < inputString.Length && XmlConvert.IsXmlSurrogatePair(inputString[i + 1], current))
                {
                    validXml.Append(current).Append(inputString[++i]);
                }
            }

            return validXml.ToString();
        }
    }
}
