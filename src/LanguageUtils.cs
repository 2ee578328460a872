/*
 * Looks up an I2 translation for a term and formats it with the given arguments. If there is no
 * translation, it formats the term itself with one leading category prefix removed.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using I2.Loc;

public class LanguageUtils  {
	public static string GetTranslation(string Term, params object[] args)
	{
		string translation;
		if ( LocalizationManager.TryGetTranslation(I2Utils.GetValidTermName(Term).Trim(), out translation) )
		{
			return string.Format(translation,args);
		}
		// For example, an untranslated "Weapon/Sword" becomes "Sword". Only a prefix at the very
		// start is removed, and only once.
		Term = GetRemovePrefixString(Term, "SkillName/|SkillDesc/|Jak/|SoliderName/|SoliderDesc/|Weapon/|WeaponDesc/");//去除前缀
		return string.Format(Term, args);
	}


	public static string GetRemovePrefixString(string val,string str){
		// str is an alternation of literal prefixes, and "^" anchors it to the start of val.
		string pattern = "^("+str+")";
		return Regex.Replace(val, pattern, "");
	}
}
