/*
 * Turns a bound value into display text for WPF bindings, choosing a formatting path by which
 * marker text the converter parameter contains. Byte counts become scaled size strings, integers
 * are shown incremented by one, codes are looked up as labels in the embedded SystemInfoItems XML,
 * and other numbers are formatted by the parameter as a composite format. Any exception inside the
 * conversion yields an empty string, and the conversion only runs one way.
 */
using System;
using System.Windows.Data;
using System.Xml;

namespace SystemInfoFxControls
{
    [ValueConversion(typeof(object), typeof(string))]
    public class FormattingConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                string sFormat = parameter as string;
                string sRetVal = "";
                // When either the parameter or the value is null, the else branch calls
                // value.ToString(); a null value throws there and the catch returns "".
                if ((sFormat != null) && (value != null))
                {
                    // The parameter goes to string.Format unchanged, so the "siDate" marker is
                    // part of the composite format text itself.
                    if (sFormat.Contains("siDate"))
                    {
                        value = System.Convert.ToDateTime(value);
                        sRetVal = string.Format(culture, sFormat, value);
                    }
                    else if (sFormat.Contains("@K"))
                    {
                        // Size helpers cast the value to string, so a non-string value throws
                        // InvalidCastException inside the helper and comes back as "".
                        sRetVal = siConvertSizeMbps(value);
                    }
                    else if (sFormat.Contains("@M"))
                    {
                        // The "@M" marker calls siConvertSizeKB, which divides bytes by 1024 three
                        // times and so yields gigabytes.
                        sRetVal = siConvertSizeKB(value);
                    }
                    else if (sFormat.Contains("@N"))
                    {
                        sRetVal = siConvertSizeMB(value);
                    }
                    else if (sFormat.Contains("@G"))
                    {
                        sRetVal = siConvertSizeGB(value);
                    }
                    else if (sFormat.Contains("@R"))
                    {
                        sRetVal = siConvertSizeMemMB(value);
                    }
                    else if (sFormat.Contains("@I"))     // increment value by 1
                    {
                        // Convert.ToInt32 accepts numeric strings; for example "0" is shown as
                        // "1".
                        int iVal = System.Convert.ToInt32(value);
                        iVal++;
                        sRetVal = iVal.ToString();
                    }
                    else if (sFormat.Contains("$"))     // look up the localized label
                    {
                        // Stripping "$" and braces turns a parameter such as "{$Key}" into the
                        // bare key "Key" used in the XPath.
                        string strFormat = sFormat.Replace("$", "");
                        strFormat = strFormat.Replace("{", "").Replace("}", "");
                        XmlDocument xmlSiInfo = new XmlDocument();
                        // The resource XML is parsed again on every conversion; it is the
                        // culture-specific text chosen by Properties.Resources.Culture.
                        xmlSiInfo.LoadXml(Properties.Resources.SystemInfoItems.ToString());

                        // Only a LABEL under the Master category whose SUBCATEGORY Key and SIName
                        // both match is used; with no match the result stays "".
                        if (xmlSiInfo.SelectSingleNode("SI_CATEGORIES/CATEGORY[@Name='Master']/SUBCATEGORY[@Key='" + strFormat + "']/LABEL[@SIName='" + value.ToString() + "']") != null)
                            sRetVal = xmlSiInfo.SelectSingleNode("SI_CATEGORIES/CATEGORY[@Name='Master']/SUBCATEGORY[@Key='" + strFormat + "']/LABEL[@SIName='" + value.ToString() + "']").InnerText;
                    }
                    else
                    {
                        if (value.ToString().Length > 0)
                        {
                            value = System.Convert.ToDouble(value);
                            // For example, parameter "{0:N2}" and value "1234.5" give "1,234.50"
                            // under en-US.
                            sRetVal = string.Format(culture, sFormat, value);
                        }
                        else
                            sRetVal = "";
                    }
                    return sRetVal;
                }
                else
                {
                    return value.ToString();
                }
            }
            catch
            {
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning null means bindings cannot write edited text back to the source.
            return null;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Bytes to megabytes; 1073741824 becomes 1024 and formats as "1,024", while 524288 becomes
        /// 0.5 and formats as ".5".
        /// </summary>
        private string siConvertSizeMemMB(object objSize)
        {
            try
            {
                string sSize = (string)objSize;
                double iVal = 0;

                if ((sSize != null) && (sSize.Length > 0))
                {
                    double d = System.Convert.ToDouble(sSize);   // bytes
                    d = d / 1024;                       // kb
                    d = d / 1024;                       // mb

                    if (d > 0.99)
                    {
                        iVal = System.Math.Round(d, 2);
                        // "#,###" has no decimal places, so the two-place rounding is followed by
                        // rounding to a whole number: 1.5 MB shows as "2".
                        sSize = iVal.ToString("#,###");
                    }
                    else if (d < 1)
                    {
                        sSize = d.ToString(".###");
                    }
                    return sSize;
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Bytes to gigabytes; 2147483648 gives "2" and 1610612736 gives "1.5".
        /// </summary>
        private string siConvertSizeGB(object objSize)
        {
            try
            {
                string sSize = (string)objSize;

                if ((sSize != null) && (sSize.Length > 0))
                {
                    double d = System.Convert.ToDouble(sSize);   // bytes
                    d = d / 1024;                       // kb
                    d = d / 1024;                       // mb
                    d = d / 1024;                       // gb

                    if (d > 0.99)
                    {
                        sSize = d.ToString("#.##");
                    }
                    else if (d < 1)
                    {
                        d = d * 1024;    // see if it can be displayed in MB
                        // For 536870912 bytes, d is 0.5 GB, then 512 MB, giving ".512"; when the
                        // MB text is shorter than three characters, Substring throws and the catch
                        // returns "".
                        sSize = "." + d.ToString().Substring(0, 3);
                    }
                    return sSize;
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        private string siConvertSizeKB(object objSize)
        {
            try
            {
                string sSize = (string)objSize;
                double iVal = 0;

                if ((sSize != null) && (sSize.Length > 0))
                {
                    double d = System.Convert.ToDouble(sSize);   // bytes
                    d = d / 1024;                       // kb
                    d = d / 1024;                       // mb
                    d = d / 1024;                       // gb

                    if (d > 0.99)
                    {
                        iVal = System.Math.Round(d, 2);
                        sSize = iVal.ToString();
                    }
                    else if (d < 1)
                    {
                        iVal = System.Math.Round(d, 3);
                        // Only the first three characters of d are kept, so 0.5 GB shows as "0.5".
                        sSize = d.ToString().Substring(0, 3);
                    }
                    return sSize;
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Bytes to megabytes rounded to three places; 1572864 gives "1.5", and anything below 0.99
        /// MB is shown as "1".
        /// </summary>
        private string siConvertSizeMB(object objSize)
        {
            try
            {
                // the incoming size is in bytes
                string sSize = (string)objSize;
                double iVal = 0;

                if ((sSize != null) && (sSize.Length > 0))
                {
                    double d = System.Convert.ToDouble(sSize);   // bytes
                    d = d / 1024;                       // kb
                    d = d / 1024;                       // mb

                    if (d > 0.99)
                    {
                        iVal = System.Math.Round(d, 3);
                        sSize = iVal.ToString();
                    }
                    else if (d < 1)
                    {
                        sSize = "1";
                    }
                    return sSize;
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        private string siConvertSizeMbps(object objSize)
        {
            try
            {
                // the incoming size is in bytes per second
                string sSize = (string)objSize;
                double iVal = 0;

                if ((sSize != null) && (sSize.Length > 0))
                {
                    double d = System.Convert.ToDouble(sSize);   // bytes
                    // Scaling is decimal (10^6), not by 1024: 54000000 gives 54.
                    d = d * 0.000001;                       // to mbps

                    // Below 1 uses ".###" (500000 gives ".5"), 1 up to below 1000 is rounded to
                    // two places, and 1000 or more uses "#,###" (1500000000 gives "1,500").
                    if (d < 1)
                    {
                        d = System.Math.Round(d, 3);
                        sSize = d.ToString(".###");
                    }
                    else if ((d > 0.99) && (d < 1000))
                    {
                        iVal = System.Math.Round(d, 2);
                        sSize = iVal.ToString();
                    }
                    else if (d > 999)
                    {
                        sSize = d.ToString("#,###");
                    }
                    return sSize;
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion
 
 
    }
}
