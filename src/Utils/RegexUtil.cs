/*
 * Validates phone numbers, emails, six-digit codes and passwords with regular expressions, and
 * normalizes email case. Null or empty input fails each Is check without reaching the regex.
 * ValidatePassword also reports a localized reason through its out parameter.
 */
using System.Linq;
using System.Text.RegularExpressions;
using BraroNia.Localize;

namespace BraroNia.Utils
{
	public static class RegexUtil
	{
		/// <summary>
		/// Eleven digits starting with 1.
		/// </summary>
		public const string PhoneNumberRegex = @"^[1][0-9][0-9]{9}$";
		/// <summary>
		/// The local part is word characters, hyphens and dots. The domain is either three dotted
		/// numeric groups after an opening bracket or dotted labels, ending in 2 to 4 letters or 1
		/// to 3 digits and an optional closing bracket.
		/// </summary>
		public const string EmailRegex = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
		public const string SixNumberRegex = @"^[0-9]{6}$";
		
		/// <summary>
		/// 验证是否是手机号
		/// </summary>
		/// <param name="phoneNumber"></param>
		/// <returns></returns>
		public static bool IsPhoneNumber(string phoneNumber)
		{
			if (string.IsNullOrEmpty(phoneNumber))
			{
				return false;
			}

			return Regex.IsMatch(phoneNumber, PhoneNumberRegex);
		}
		
		/// <summary>
		/// 验证Email格式
		/// </summary>
		public static bool IsEmail(string email)
		{
			if (string.IsNullOrEmpty(email))
			{
				return false;
			}
			return Regex.IsMatch(email, EmailRegex);
		}
		
		public static bool IsSixNumber(string number)
		{
			if (string.IsNullOrEmpty(number))
			{
				return false;
			}
			return Regex.IsMatch(number, SixNumberRegex);
		}

		public static string EmailToLowerCase(string email)
		{
			var index = email.LastIndexOf('@');
			var toLowerCase = email;
			if (index > 0)
			{
				var newEmail = email.Substring(index);
				toLowerCase = email.Substring(0,index) + newEmail.ToLower();
			}
			return toLowerCase;
		}
		
		/// <summary>
		/// 检验密码合法性
		/// </summary>
		/// <param name="password"></param>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
		public static bool ValidatePassword(string password, out string ErrorMessage)
		{
			string input = password;
			ErrorMessage = string.Empty;
			
			// Checks run in the order blank, length 6 to 32, then character classes, and the first
			// failure sets the message.
			if (string.IsNullOrWhiteSpace(input) || input.Contains(" "))
			{
				ErrorMessage = Localization.Instance.GetNetLocalization("cloudsave/password_cannot_contain_blank", "密码不可包含空格");
				return false;
			}
			
			var lenRegex = new Regex(@"^.{6,32}$");
			
			var lenValidator = lenRegex.IsMatch(input);

			if (!lenValidator)
			{
				if (input.Length < 6)
				{
					ErrorMessage = Localization.Instance.GetNetLocalization("cloudsave/pass_short", "密码长度过短，至少需要6位"); 
				}
				else if (input.Length > 32)
				{
					ErrorMessage = Localization.Instance.GetNetLocalization("cloudsave/pass_long", "密码长度过长，不能超过32位");
				}
				return false;
			}

			var numberRegex = new Regex(@"[0-9]+");
			var letterRegex = new Regex("[A-Za-z]+");
			var symbolRegex = new Regex(@"[`~!@#$%^&*()_+=\[{\]};:<>|./?,-]"); 

			var number = numberRegex.IsMatch(input);
			var letter = letterRegex.IsMatch(input);
			var symbol = symbolRegex.IsMatch(input);
			var classMatches = new bool[] {number, letter, symbol};

			// At least two of digit, ASCII letter and listed symbol are needed: "abc123" passes
			// and "abcdef" fails.
			var validCount = classMatches.Count(j => j);
			
			if (validCount >= 2)
			{
				return true;
			}
			else
			{
				ErrorMessage = Localization.Instance.GetNetLocalization("cloudsave/password_content_rule","密码请包含数字，字母，符号至少2种以上元素"); 
				return false;
			}
		}
	}
}
