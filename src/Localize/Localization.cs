/*
 * Maps client language names to server language values, and acts as a singleton front for an
 * injected ILocalization. Each lookup returns the caller's default string until Inject has
 * supplied an implementation, and after that it forwards to that implementation.
 */
using System;
using BraroNia.Common;
using BraroNia.Log;
using BraroNia.Net;

namespace BraroNia.Localize
{

    public class Localization : Singleton<Localization>, Inject<ILocalization>, ILocalization
    {
        
        public static ServerLanguage ClientLanguage2ServerLanguage(String clientLanguageString)
        {
            // Parsing ignores case, so "EN" and "en" match the same member. Any text the enum
            // cannot parse falls back to En.
            if (!Enum.TryParse(clientLanguageString, true, out ClientLanguage clientLanguage))
            {
                return ServerLanguage.En;
            }

            return ClientLanguage2ServerLanguage(clientLanguage);
        }
        
        public static ServerLanguage ClientLanguage2ServerLanguage(ClientLanguage clientLanguage)
        {
            // The cast keeps the numeric value, so both enums must list each language under the
            // same number.
            return (ServerLanguage)clientLanguage;
        }
        
        private ILocalization _localization;
        
        /// <summary>
        /// Forwards to the injected implementation once it is set; before that, the caller's
        /// default is the whole answer.
        /// </summary>
        public string GetErrorCodeLocalization(Err err, string defaultStr = "")
        {
            if(_localization == null)
            {
                return defaultStr;
            }
            
            return _localization.GetErrorCodeLocalization(err, defaultStr);
        }

        public string GetNetLocalization(string key, string defaultStr = "")
        {
            if(_localization == null)
            {
                return defaultStr;
            }
            
            // Passing null as the language leaves the choice of language to the injected
            // implementation.
            return _localization.GetNetLocalization(key, null, defaultStr);
        }
        
        public string GetNetLocalization(string key, string language, string defaultStr = "")
        {
            if (_localization == null)
            {
                return defaultStr;
            }

            return _localization.GetNetLocalization(key, language, defaultStr);
        }

        public void Inject(ILocalization t)
        {
            _localization = t;
        }
    }
}
