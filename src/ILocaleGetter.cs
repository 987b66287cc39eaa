/*
 * Interface with an Init step and queries for the system language and the supported EnumLanguage
 * values.
 */
using UnityEngine;
using SolvoVik.Utilities.Localization;

/// <summary>
/// ローカライゼーションされた言語
/// </summary>
internal interface ILocaleGetter
{
    void Init();
    EnumLanguage GetSystemLanguage();
    EnumLanguage[] GetSupportedLanguages();
}
