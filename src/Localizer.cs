/*
 * Serves localized strings from four resource sets (messages, exceptions, control texts, names)
 * for a culture taken once from the "CultureInfo" app setting or set in code. Setting the culture
 * also switches the thread's UI culture and every open FormBase, and Mutace maps the culture to
 * the SK or CZ environment. Each lookup turns a literal "\n" into a newline. If the key cannot be
 * read, the lookup throws a UserException whose text itself comes from the name resources.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using SytaNor.Sms.Tools.UI.Common;
using SytaNor.Sms.Tools.UI.Exceptions;
using System.Configuration;

namespace SytaNor.Sms
{
    public static class Localizer
    {
        static bool checkCultureInfo = false;
        static CultureInfo _currentCultureInfo;
        public static CultureInfo currentCultureInfo
        {
            get
            {
                // The config is read only on first access; a blank setting leaves the culture
                // null, and the flag still prevents rereading.
                if (!checkCultureInfo)
                {
                    string cultureInfo = ConfigurationManager.AppSettings["CultureInfo"];
                    if (!String.IsNullOrWhiteSpace(cultureInfo))
                    {
                        _currentCultureInfo = new CultureInfo(cultureInfo);
                        Thread.CurrentThread.CurrentUICulture = _currentCultureInfo;
                    }
                    checkCultureInfo = true;
                }
                return _currentCultureInfo;
            }
            set
            {
                // Setting also marks the config as checked, so a later getter call does not
                // overwrite this value from app settings.
                _currentCultureInfo = value;
                Thread.CurrentThread.CurrentUICulture = _currentCultureInfo;
                checkCultureInfo = true;

                foreach (FormBase fb in Application.OpenForms.OfType<FormBase>())
                {
                    fb.Culture = value;
                }
            }
        }

        public static SmsEnviroment Environment { get; set; }

        public static GuiEnviroment Mutace
        {
            get
            {
                GuiEnviroment returnValue = GuiEnviroment.CZ;
                try
                {
                    // Only "sk-SK" selects SK; any other culture, or a null one whose Name access
                    // throws, yields CZ.
                    if (currentCultureInfo.Name == "sk-SK")
                    {
                        returnValue = GuiEnviroment.SK;
                    }
                    else
                    {
                        returnValue = GuiEnviroment.CZ;
                    }
                }
                catch { returnValue = GuiEnviroment.CZ; }
                return returnValue;
            }
            set
            {
                if (value == GuiEnviroment.SK)
                    currentCultureInfo = new CultureInfo("sk-SK");
                else
                    currentCultureInfo = new CultureInfo("cs-CZ");
            }
        }

        public static string Message(string resourceString)
        {
            // A new ResourceManager is built on each call, looking up the named resource set in
            // the assembly that defines LocalizerMessage.
            ResourceManager rm = new ResourceManager(
                "SytaNor.Sms.LocalizerMessage",
                typeof(LocalizerMessage).Assembly);
            string result;
            try
            {
                // A missing key makes GetString return null, so Replace throws and the catch path
                // runs.
                result = rm.GetString(resourceString, currentCultureInfo).Replace(@"\n", "\n");
            }
            catch
            {
                // The error text is built from the ERROR_RESOURCE_STRING name resource with the
                // failing key as its argument, then thrown.
                result = Name("ERROR_RESOURCE_STRING", resourceString);
                throw new UserException(result);
            }
            return result;
        }
        public static string Message(string resourceString, params object[] args)
        {
            // With no arguments the text is returned without string.Format, so braces in it stay
            // literal.
            if (args.Count() == 0)
            {
                return Message(resourceString);
            }
            else
            {
                return string.Format(Message(resourceString), args);
            }

        }

        public static string Exception(string resourceString)
        {
            ResourceManager rm = new ResourceManager(
                "SytaNor.Sms.LocalizerException",
                typeof(LocalizerException).Assembly);
            string result;
            try
            {
                result = rm.GetString(resourceString, currentCultureInfo).Replace(@"\n", "\n");
            }
            catch
            {
                result = Name("ERROR_RESOURCE_STRING", resourceString);
                throw new UserException(result);
            }
            return result;
        }
        public static string Exception(string resourceString, params object[] args)
        {
            // Always formatted, so the resource text must be a valid format string even when args
            // is empty.
            return string.Format(Exception(resourceString), args);
        }

        public static string Control(string resourceString)
        {
            ResourceManager rm = new ResourceManager(
                "SytaNor.Sms.LocalizerControl",
                typeof(LocalizerControl).Assembly);
            string result;
            try
            {
                result = rm.GetString(resourceString, currentCultureInfo).Replace(@"\n", "\n");
            }
            catch
            {
                result = Name("ERROR_RESOURCE_STRING", resourceString);
                throw new UserException(result);
            }
            return result;
        }
        public static string Control(string resourceString, params object[] args)
        {
            return string.Format(Control(resourceString), args);
        }

        public static string Name(string resourceString)
        {
            ResourceManager rm = new ResourceManager(
                "SytaNor.Sms.LocalizerName",
                typeof(LocalizerName).Assembly);
            string result;
            try
            {
                result = rm.GetString(resourceString, currentCultureInfo).Replace(@"\n", "\n");
            }
            catch
            {
                result = Name("ERROR_RESOURCE_STRING", resourceString);
                throw new UserException(result);
            }
            return result;
        }
        public static string Name(string resourceString, params object[] args)
        {
            return string.Format(Name(resourceString), args);
        }
    }
}
