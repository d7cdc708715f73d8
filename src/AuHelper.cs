/*
 * Static extension helpers for parsing strings and numbers, compact number display, duration text,
 * Animator triggers, keyed Timer lists, ';'-separated config strings, reflection field reads and
 * an accumulated play-time counter. Most parsers log an error and return a default such as 0, null
 * or false instead of throwing. The number formatters first write a double as fixed-point text,
 * cut off its fraction with GetLastIndexOf, keep the leading one to three digits plus one more
 * digit, and pick a suffix character by digit count. Play time relies on the shared curTime field:
 * StartRecordTime sets it, and each save moves it to the current time.
 */
using Coffee.UIExtensions;
using NodeCanvas.Tasks.Actions;
using System;
using System.Numerics;
using System.Reflection;
using DG.Tweening;
using I2.Loc;
using RenveVanUtils;
using Pathfinding;
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using static CommonEnum;
using System.Linq;
using System.Text;
using UnityEngine.UI;

using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

public static class AuHelper
    {
		public const string animatorBlendName = "playBlend";
		/// <summary>
		/// Indexed by (integer digit count - 4) / 3, so every three extra integer digits move one
		/// character along. An index past the end of the string throws.
		/// </summary>
		const string suffixAllCharacter = "kmbtqQsSondEFGHIJKLMNOBQRSTkmbtqQsSondEFGHIJKLMNOBQRSTkmbtqQsSondEFGHIJKLMNOBQRST" +
			"kmbtqQsSondEFGHIJKLMNOBQRSTkmbtqQsSondEFGHIJKLMNOBQRSTkmbtqQsSondEFGHIJKLMNOBQRSTkmbtqQsSondEFGHIJKLMNOBQRSTkmbtqQsSondEFGHIJKLMNOBQRSTkmbtqQsSondEFGHIJKLMNOBQRST";
		const   int strlen = 3;
		const int characterStartIndex = 0;
		const int characterDecimalsLength = 1;
		/// <summary>
		/// Joins the leading group, one following digit and a suffix. For example, "12" and "3"
		/// with the first suffix character give "12.3" followed by that character.
		/// </summary>
		const string formatConvert = "{0}.{1}{2}";

		/// <summary>
		/// 开始记录的时间
		/// </summary>
		private static double curTime;

		#region 引擎拓展

		public static bool SetUISprite(this Image image, string spriteName)
		{
			// When the sprite fails to load, the image keeps its current sprite and false is
			// returned.
			var sprite = LoadAssetManager.inst.LoadUISprite(spriteName);
			if (sprite == null)
				return false;
			image.sprite = sprite;
			return true;
		}

		public static void ForceRebuildLayoutImmediate(this Transform rect)
        {
			// The rebuild is skipped for inactive objects. A Transform that is not a RectTransform
			// is passed on as null by the cast.
			if (rect.gameObject.activeInHierarchy)
				LayoutRebuilder.ForceRebuildLayoutImmediate(rect as RectTransform);
		}
		#endregion

		public static string TryDateTimeToString(this DateTime dateTime)
        {
			// Uses the current culture's default date format, the same text DateTime.ToString()
			// gives.
			return $"{dateTime}";
		}
		/// <summary>
		/// 尝试 Decimal 转换
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static decimal ToDecimal(this string value)
		{
			// Null, empty and unparsable input all log and return 0, so the result alone cannot
			// tell a real 0 from a failure.
			if (string.IsNullOrEmpty(value))
			{
				Debug.LogErrorFormat($"转化失败！ 转化的值不能为空。");
				return 0;
			}
			if (!decimal.TryParse(value, out decimal targetValue))
			{
				Debug.LogErrorFormat("转化失败！string:<{0}>", value);
				return 0;
			}
			return targetValue;
		}
		/// <summary>
		/// 尝试 double 转换
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static double ToDouble(this string value)
		{
			// Same fallback rules as ToDecimal, using double parsing.
			if (string.IsNullOrEmpty(value))
			{
				Debug.LogErrorFormat($"转化失败！ 转化的值不能为空。");
				return 0f;
			}
			if (!double.TryParse(value, out double targetValue))
			{
				Debug.LogErrorFormat("转化失败！string:<{0}>", value);
				return 0f;
			}
			return targetValue;
		}

		public static DateTime TryStringToDateTime(this string dateTime)
        {
			// Parses with the current culture; on failure it returns the zero-tick DateTime, equal
			// to DateTime.MinValue.
			if(DateTime.TryParse(dateTime,out DateTime a))
            {
				return a;
			}
			return new DateTime(0);
		}

		/// <summary>
		/// 字节转成字符串
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string BytesToString(this byte[] value)
		{
			return System.Text.Encoding.UTF8.GetString(value);
		}
		public static byte[] ToBytes(this string value)
		{
			return System.Text.Encoding.UTF8.GetBytes(value);
		}

		/// <summary>
		/// 泛型扩展方法 获取字符串的字节
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public static byte[] GetBytes(this string source)
		{
			return Encoding.UTF8.GetBytes(source);
		}

		/// <summary>
		/// 尝试从字典中获取值
		/// </summary>
		/// <returns></returns>
		public static bool TryDictionaryToValue(this Dictionary<string, string> dictionary,string type, out string value)
        {
			value = null;
			// A missing key is logged, and false is returned with value left null.
			if (!dictionary.TryGetValue(type, out value))
			{
				Debug.LogError($"not get TryDictionaryToValue ! because type:<{type.ToString()}> error !");
				return false;
			}
			return true;
		}
		/// <summary>
		/// 时间字符串
		/// </summary>
		private static List<string> timeString;
		public static List<string> GetTimeString
        {
			get
            {
				// Built once; its order d, h, m, s matches the order of the span parts in
				// TryTimeDoubleToString_Common.
				if(timeString == null)
                {
					timeString = new List<string>() {
					"d",
					"h",
					"m",
					"s"
				};
				}
				return timeString;
			}
        }
		
		/// <summary>
		/// 转化 时间戳 秒 转成常规字符串
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public static bool TryTimeDoubleToString_Common(this double time,out string targetValue)
		{
			targetValue = null;
			// A negative time fails immediately with a null result.
			if (time<0)
            {
				return false;
            }
			string str = null;
			// Converts seconds to a TimeSpan by offsetting the zero DateTime. A fractional second
			// never shows, because only whole Seconds are printed.
			var span = new DateTime().AddSeconds(time) - new DateTime();
			List<int> list = new List<int>()
			{
				span.Days,
				span.Hours,
				span.Minutes,
				span.Seconds
			};
			// Zero parts are skipped. For example, 90061 gives "1d1h1m1s", and 3605 gives "1h5s".
			for (int i = 0; i < list.Count; i++)
			{
				int t = list[i];
				if (t > 0)
				{
					str += $"{t}{GetTimeString[i]}";
				}
			}
			targetValue = str;
			// False when every part is zero, for example 0 or 0.4 seconds.
			return !string.IsNullOrEmpty(str);
		}

		/// <summary>
		/// 转化float 时间戳 常规秒 显示00:00:00
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public static string TryTimeFloatToString(this float time)
		{
			// The current game time is only a base that cancels out, so the span is exactly
			// max(time, 0) seconds.
			var span = GameManager.inst.GetCurDateTime.AddSeconds(Mathf.Max(time, 0)) - GameManager.inst.GetCurDateTime;
			// "hh:mm:ss" with the hours counted past a day, e.g. 26:03:04; a negative time shows
			// 00:00:00.
			return $"{(int)span.TotalHours:00}:{span.Minutes:00}:{span.Seconds:00}";
		}

		#region 动画扩展
		/// <summary>
		/// 重制trrigert ,因为它的高频率调用会导致弹出报错
		/// </summary>
		/// <param name="animator"></param>
		public static void ResetAllTriggers(this Animator animator)
		{
			// Only triggers that currently read as set are reset; the others are left alone.
			foreach (var currentParameter in animator.parameters)
			{
				if (currentParameter.type == AnimatorControllerParameterType.Trigger)
				{
					var paramName = currentParameter.name;
					if (animator.GetBool(paramName))
						animator.ResetTrigger(paramName);
				}
			}
		}
		/// <summary>
		/// 重制trrigert ,因为它的高频率调用会导致弹出报错 根据逻辑传入特定的列表
		/// </summary>
		/// <param name="animator"></param>
		public static void ResetAllTriggers<Tkey,Tvalue>(this Animator animator,Dictionary<Tkey,string>.ValueCollection triggersName)
		{
			foreach (var t in triggersName)
			{
			}
		}

		#endregion

		/// <summary>
		/// 尝试 获取值
		/// </summary>
		/// <param name="thisList"></param>
		/// <param name="key"></param>
		/// <returns>返回Timer 值</returns>
		public static bool TryKeyGetValue(this List<Timer> thisList, string key, out Timer value)
		{
			value = null;
			// A linear scan that returns the first Timer whose Key matches.
			foreach (var t in thisList)
			{
				if (t.Key == key)
				{
					value = t;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 尝试 添加键值对
		/// </summary>
		/// <param name="thisList"></param>
		/// <param name="value"></param>
		public static void AddListKeyValue(this List<Timer> thisList, Timer value)
		{
			int index = -1;
			// The scan does not stop at a match, so with duplicate keys the last one is replaced.
			// When nothing matches, the value is appended.
			for (int i = 0; i < thisList.Count; i++)
			{
				if (thisList[i].Key == value.Key)
				{
					index = i;
				}
			}
			if (index < 0)
			{
				thisList.Add(value);
				return;
			}
			thisList[index] = value;
		}



		/// <summary>
		/// 加法
		/// </summary>
		/// <param name="listValue"></param>
		/// <returns></returns>
		public static string Adding(this List<string> listValue)
		{
			if (listValue == null)
			{
				Debug.LogError("传入的list为null");
				return null;
			}
			if (!BigInteger.TryParse("0", out BigInteger result))
			{
				Debug.LogError("字符转化失败！");
			}
			// Entries that are not decimal integers, such as "1.5", "" or null, are logged and
			// skipped. For example, ["10","x","5"] gives "15", and an empty list gives "0".
			foreach (var value in listValue)
			{
				if (!BigInteger.TryParse(value, out BigInteger tempValue))
				{
					Debug.LogError($"<{value}>字符转化失败！");
					continue;
				}
				result += tempValue;
			}
			return result.ToString();
		}

		/// <summary>
		/// 加法
		/// </summary>
		/// <param name="valueAdd"></param>
		/// <param name="valueThis"></param>
		/// <returns></returns>
		public static string Mathf_CharacterToAdd(this string valueThis, string valueAdd,bool isIntMathf=false)
		{
			return null;
		}


		/// <summary>
		/// 减法
		/// </summary>
		/// <param name="valueSubtract"></param>
		/// <param name="valueThis"></param>
		/// <returns></returns>
		public static string Mathf_CharacterToSubtract(this string valueThis, string valueSubtract)
		{
			return null;
		}
		/// <summary>
		/// 乘法
		/// </summary>
		/// <param name="valueThis"></param>
		/// <param name="valueMultiply"></param>
		/// <returns></returns>
		public static string Mathf_CharacterToMultiply(this string valueThis, string valueMultiply)
		{
			return null;
		}
		/// <summary>
		/// 除法
		/// </summary>
		/// <param name="valueThis"></param>
		/// <param name="valueDivide"></param>
		/// <returns></returns>
		public static string Mathf_CharacterToDivide(this string valueThis, string valueDivide)
		{
			return null;
		}


		public static string TryStringToString(this string newValue)
		{
			// Null or empty input gives "0"; anything else gets the compact format that hides a
			// zero digit.
			string curValue = "0";
			if (!string.IsNullOrEmpty(newValue))
			{
				curValue = ConvertString_NotDecimals(newValue);
			}
			return curValue;
		}
		public static bool TryStringToString(this string newValue,out string targetValue)
        {
			// Empty input gives "0" and returns false.
			targetValue = "0";
			if (string.IsNullOrEmpty(newValue))
			{
				return false;
			}
			targetValue = ConvertString_NotDecimals(newValue);
			return true;
		}
		public static bool TryDoubleToString_NotDecimals(this double doubleValue, out string stringValue)
		{
			// Fixed-point text: the default one turns to exponent notation from 1E+15 on, whose
			// digits can't be counted.
			string curValue = doubleValue.ToString("0.###############");
			// Always returns true. For example, 1234567 becomes "1.2" followed by the second
			// suffix character.
			stringValue = ConvertString_NotDecimals(curValue);
			return true;
		}
		public static bool TryDoubleToString(this double doubleValue, out string stringValue)
		{
			string curValue = doubleValue.ToString("0.###############");
			// Same grouping, but ConvertString keeps the following digit even when it is 0, and
			// truncates small numbers to two decimals.
			stringValue = ConvertString(curValue);
			return true;
		}
		/// <summary>
		/// 转化为常规数据 小数位为0时不显示
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string ConvertString_NotDecimals(string value)
        {
             // Only the integer part is counted. For "123456.7" the length is 6, and 6 % 3 == 0
             // gives head "123" and next digit "4", so the result is "123.4" with suffix index
             // (6-4)/3 = 0. For "1234567" the head is "1", the digit is "2" and the suffix index
             // is 1.
             string targetValue = GetLastIndexOf(value)[0];
			int length = targetValue.Length;
			string curValue = null;
			string middle = ".";

			if (length > 3)
			{
				middle = ".";
				string middleCharacter = targetValue.Substring(
				length % 3 == 0 ? 3 : length % 3, characterDecimalsLength);
				// A zero digit is dropped together with the dot. For example, "1050" gives "1"
				// followed by the first suffix character.
				if (middleCharacter.StartsWith("0"))
				{
					middleCharacter = null;
					middle = null;
				}
				//第一位 + . + 小数 + 后缀
				curValue = $"{targetValue.Substring(characterStartIndex, length % 3 == 0 ? 3 : length % 3)}{middle}{middleCharacter}{suffixAllCharacter[(length - 4) / 3].ToString()}";
			}
			else
			{
				// With three or fewer integer digits, the original text is rounded to at most two
				// decimals. For example, "12.345" gives "12.35" and "7.0" gives "7".
				curValue = float.Parse(value).ToString("0.##");
			}
			return curValue;
		}

	/// <summary>
	/// 转化为常规数据
	/// </summary>
	/// <param name="number"></param>
	/// <returns></returns>
	private static string ConvertString(string number)
        {
			string targetValue = GetLastIndexOf(number)[0];
			int length = targetValue.Length;
			string curValue = null;
			if (length > 3)
			{
				// Length 4 gives a one-digit head and length 6 a three-digit head. The next
				// character always follows the head, so "1050" gives "1.0" with the first suffix.
				int firstCharacterLength = length % 3 == 0 ? 3 : length % 3;
				int middleCharacterIndex = firstCharacterLength;
				curValue = string.Format(formatConvert,
				targetValue.Substring(characterStartIndex,
				firstCharacterLength),
				targetValue.Substring(middleCharacterIndex, characterDecimalsLength),
				GetCharacterSuffix(length));
			}
			else
			{
				//小于3位直接返回
				int endIndex = number.LastIndexOf(".");
				if (endIndex != -1)
				{
					//小于3位直接返回
					int keepLength = endIndex + 3 <= number.Length ? endIndex + 3 : number.Length;
					curValue = number.Substring(0, keepLength);
				}
				else
				{
					curValue = number;
				}
			}
			return curValue;
		}

		private static string GetCharacterSuffix(int characterLength)
        {
			// 4 to 6 integer digits map to index 0, and 7 to 9 digits map to index 1.
			int lastIndex = (characterLength - 4) / 3;
			return suffixAllCharacter[lastIndex].ToString();
		}
		/// <summary>
		/// 获取小数点最右侧的字符
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string[] GetLastIndexOf(string value)
		{
			int length = value.Length;
			// Splits at the last '.'. For example, "12.5" gives ["12","5"], and text without a dot
			// gives a single element. The callers use only element [0].
			int index = value.LastIndexOf(".");
			if (index != -1)
			{
				string returnValue = value.Substring(0, index);
				string indexOff = value.Substring(index + 1, length - index-1);
				return new string[]{returnValue,indexOff };
			}
			return new string[] { value };
		}
		#region 记录时间操作

		/// <summary>
		/// 开始记录时间
		/// </summary>
		public static void StartRecordTime()
		{
			// Time.time counts seconds since the game started, so only time from this call onward
			// is added to the saved total.
			curTime = Time.time;
		}

		/// <summary>
		/// 获取本地记录时间
		/// </summary>
		public static double GetLocalData_AccumulativeTime
		{
			get
			{
				// A missing or unparsable saved value counts as 0.
				if (DataManager.inst.GetData("LocalData_AccumulativeTime", out string savedTime) &&
					double.TryParse(savedTime, out double result))
				{
					return result;
				}
				return 0.0f;
			}
		}

		/// <summary>
		/// 保存本地记录时间
		/// </summary>
		public static void SaveLocalData_AccumulativeTime()
		{
			// The saved total now holds this session's time so far, so counting restarts from here
			// and a later save adds only the time since this one.
			DataManager.inst.SaveData("LocalData_AccumulativeTime", GetCurAccumulativeTime.ToString());
			curTime = Time.time;
		}

		/// <summary>
		/// 获取当前记录时间 currentTime-curTime+GetLocalData_AccumulativeTime
		/// </summary>
		public static double GetCurAccumulativeTime
		{
			get
			{
				// Saved total plus elapsed session time. For example, saved 100 with a start at
				// Time.time 20 gives 130 at Time.time 50.
				return Time.time - curTime + GetLocalData_AccumulativeTime;
			}
		}
		#endregion
		/// <summary>
		/// 马特事件埋点
		/// </summary>
		/// <param name="mt_event_name"></param>
		/// <param name="param"></param>
		public static void MtTrack(string mt_event_name,params object[] param)
		{
			RenveVanHelper.inst.Track(mt_event_name, param);
		}

		/// <summary>
		/// 从字符串中随机选择
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string Random(this string value)
		{
			// "a:b:c" returns one part chosen uniformly, since Range excludes its int maximum.
			// Text without ':' comes back unchanged, and "a:" can return "".
			if(value.Contains(":"))
            {
				string[] splitValue = value.Split(':');
				if(splitValue.Length>1)
                {
					int index = UnityEngine.Random.Range(0, splitValue.Length);
					return splitValue[index];
                }
            }
			return value;
		}

		/// <summary>
		/// 获取特定的值
		/// </summary>
		/// <param name="value"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static bool GetValue(this string value,string key,out string targetValue)
        {
			targetValue = null;
			if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(key))
			{
                // The expected format is "key1value1;key2value2". For example, "hp100;atk5" with
                // key "atk" gives "5". Text without ';' is treated as a split failure even when it
                // holds one entry.
                if (value.Contains(";"))
                {
                    string[] splitValue = value.Split(';');
                    for (int i = 0; i < splitValue.Length; i++)
                    {
                        // StartsWith matches prefixes, so key "a" also matches "ab..."; only the
                        // leading key is cut off.
                        if (splitValue[i].StartsWith(key))
                        {
                            targetValue = splitValue[i].Substring(key.Length);
                            return true;
                        }
                    }
                }
                else
				{
					Debug.LogError("字符分解失败！");
				}
			}
			// Every failure logs here, including after the split error above.
			Debug.LogError($"<{key}>--<{value}>内容查找失败！");
			return false;

		}

		/// <summary>
		/// 字符串分解成list
		/// </summary>
		/// <param name="value"></param>
		/// <param name="listValue"></param>
		/// <returns></returns>
		public static bool TryStringToListString(this string value, out List<string> listValue)
		{
			listValue = new List<string>();
			// listValue is never null, even on failure. Split keeps empty entries, so "a;;b" gives
			// ["a","","b"].
			if (string.IsNullOrEmpty(value))
			{
				Debug.LogError("字符为空！");
				return false;
			}
			foreach (var str in value.Split(';'))
			{
				listValue.Add(str);
			}
			return true;
		}

		/// <summary>
		/// 分解key,value
		/// </summary>
		/// <param name="value"></param>
		/// <param name="dicValue"></param>
		/// <returns></returns>
		public static bool TryStringToStringDic(this string value, out Dictionary<int, string> dicValue)
		{
			dicValue = null;
			if (string.IsNullOrEmpty(value))
			{ 
				return false;
			}
			// "1,a;2,b" gives {1:"a", 2:"b"}. An entry whose key is not an int is logged and
			// skipped. An entry without ',' throws on valueTemp[1], and a repeated key throws from
			// Add.
			var cacheList = value.Split(';');
			dicValue = new Dictionary<int, string>();
			for (int i = 0; i < cacheList.Length; i++)
			{
				var valueTemp = cacheList[i].Split(',');
				int index = 0;
				if (!int.TryParse(valueTemp[0], out index))
				{
					Debug.LogError($"cacheList.Length <{cacheList.Length}> -- index<{i}> -- {valueTemp[0]} -- {value}");
					continue;
				}
				dicValue.Add(index, valueTemp[1]);
			}
			return true;
		}

		/// <summary>
		/// 从对象中获取变量
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="classObj"></param>
		/// <param name="fieldName"></param>
		/// <param name="targetValue"></param>
		/// <returns></returns>
		public static bool GetVariableValue<T>(this T classObj, string fieldName,out object targetValue)
        {
			targetValue = null;
			// Reads a public field by exact name, instance or static, through TryVariableValue.
			if(TryVariableValue(classObj,fieldName,out targetValue))
            {
				return true;
            }
			return false;
		}
		/// <summary>
		/// 从对象中获取变量
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="classObj"></param>
		/// <param name="fieldName"></param>
		/// <param name="targetValue"></param>
		/// <returns></returns>
		public static bool GetVariableValue<T>(this T classObj, string fieldName,out string targetValue)
		{
			targetValue = null;
			if (TryVariableValue(classObj, fieldName, out object value))
			{
				targetValue = value.ToString();
				return true;
			}
			return false;
		}
		/// <summary>
		/// 从对象中获取变量
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="classObj"></param>
		/// <param name="fieldName"></param>
		/// <param name="targetValue"></param>
		/// <returns></returns>
		public static bool GetVariableValue<T>(this T classObj, string fieldName,out int targetValue)
		{
			targetValue = 0;
			if (TryVariableValue(classObj, fieldName, out object value))
			{
				// Unboxing needs the field to be declared int exactly. A long or float field
				// throws here, outside TryVariableValue's catch.
				targetValue = (int)value;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 从对象中获取变量
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="classObj"></param>
		/// <param name="fieldName"></param>
		/// <param name="targetValue"></param>
		/// <returns></returns>
		public static bool GetVariableValue<T>(this T classObj, string fieldName,out float targetValue)
		{
			targetValue = 0f;
			if (TryVariableValue(classObj, fieldName, out object value))
			{
				// As above, the field must be declared float exactly.
				targetValue = (float)value;
				return true;
			}
			return false;
		}
		/// <summary>
		/// 从对象中获取变量
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="classObj"></param>
		/// <param name="fieldName"></param>
		/// <param name="targetValue"></param>
		/// <returns></returns>
		public static bool TryVariableValue<T>(this T classObj, string fieldName, out object targetValue)
		{
			try
			{
				// A missing field makes GetField return null, so GetValue throws. The catch then
				// returns false with targetValue set to a boxed 0.
				var field = classObj.GetType().GetField(fieldName);
				targetValue = field.GetValue(classObj);
				return true;
			}
			catch (Exception ex)
			{
				targetValue = 0;
				Debug.LogErrorFormat("Au_>> fieldName:{0} error:{1} ", fieldName, ex);
				return false;
			}
		}

		public static bool IsNetworkReachable
		{
			get
			{
				return Application.internetReachability != NetworkReachability.NotReachable;
			}
		}

		public static T CreateInstance<T>(string nameSpace, string className, object[] parameters)
		{
			try
			{

				var typeName = nameSpace + "." + className;
				// Looks up "namespace.className" case-insensitively, in the executing assembly
				// only, and picks the constructor that fits parameters. An unknown type yields
				// null, and any exception is logged with default(T) returned.
				return (T)Assembly.GetExecutingAssembly().CreateInstance(typeName, true, BindingFlags.Default, null, parameters, null, null);

			}
			catch (Exception ex)
			{
				Debug.LogErrorFormat(" nameSpace<{1}>  className<{2}> error <{0}> ", ex, nameSpace, className);
				return default(T);
			}
		}
	}
