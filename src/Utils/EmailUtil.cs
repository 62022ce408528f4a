/*
 * Picks a webmail login URL for an address by matching its domain against a fixed table. When
 * nothing matches, it falls back to a search-page query for that domain.
 */
using System.Collections.Generic;

namespace BraroNia.Utils
{
    public static class EmailUtil
    {
        public static string searchUrl = "https://www.baidu.com";
        
        public static Dictionary<string, string> emailUrlData = new Dictionary<string, string>()
        {
            { "qq", "https://mail.qq.com/"},
            { "163", "https://mail.163.com/" },
            { "gmail", "https://mail.google.com" },
            { "126", "https://www.126.com/" },
            { "sina", "https://mail.sina.com.cn/" },
            { "sohu", "https://mail.sohu.com/"  },
            { "hotmail", "https://outlook.live.com/" },
            { "outlook", "https://outlook.live.com/" },
        };

        public static string GetEmailMainUrl(string confirmEmail)
        {
            var domainStart = confirmEmail.LastIndexOf('@') + 1;
            var domainEnd = confirmEmail.LastIndexOf('.');
            string mainDomain;
            // If the last '.' sits at or before the domain start, as in "a.b@localhost", the whole
            // remainder "localhost" is used.
            if (domainEnd - domainStart > 0)
            {
                mainDomain = confirmEmail.Substring(domainStart, domainEnd - domainStart);
            }
            else
            {
                mainDomain = confirmEmail.Substring(domainStart);
            }

            foreach (var emailUrl in emailUrlData)
            {
                if (mainDomain.Contains(emailUrl.Key))
                {
                    return emailUrl.Value;
                }
            }

            // The domain is inserted into the query string without escaping.
            return string.Format("{0}/s?wd={1}", searchUrl, mainDomain);
        }
    }
}
