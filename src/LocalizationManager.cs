/*
 * Looks up localized strings and fonts for the current language and keeps them in step when the
 * language changes. Setting nowLanguage drops the cached string table, unloads fonts and fires the
 * two change events. GetLocalizationString then lazily picks the row of the Google data view whose
 * LocKey parses to that language and caches it. UpdateLocalizationStrings merges remote values
 * into those same rows in place. An Android proxy for a license callback also sits here and only
 * logs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;

public class OnAuthorizeLicenseCallback : AndroidJavaProxy
{
    public OnAuthorizeLicenseCallback(KddiHelper helper)
        : base("com.kddi.market.alml.lib.ALMLClient$IALMLClientCallback")
    {
        Debug.Log("OnAuthorizeLicenseCallback");
        Helper = helper;
    }

    private KddiHelper Helper { get; set; }

    public void onAuthorizeLicenseResult(int resultCode, string license, string createTime, IDictionary<string, object> resultInfo)
    {
        Debug.Log("OnAuthorizeLicense");
    }

    /// <summary>
    /// Every call arriving from Java is answered by logging its method name and returning null to
    /// Java.
    /// </summary>
    public override AndroidJavaObject Invoke(string methodName, object[] args)
    {
        Debug.Log("OnAuthorizeLicenseCallback::Invoke: " + methodName);
        return null;
    }
}

public class LocalizationManager : TSSingleton<LocalizationManager> {
    const string lockey = "LocKey";
    const string errorKey = "ERROR Localization Key";

    public event Action UpdateLanguageCallback;

    public event Action UpdateFontReferenceCallback;

    private EnumLanguage _NowLanguage;

    public EnumLanguage nowLanguage {
        get { return _NowLanguage;}
        // Runs the full reset on every assignment, even of the same language. Fonts are unloaded
        // before the events fire, so UpdateFontReferenceCallback handlers load fresh fonts through
        // GetFontReference.
        set {

            _NowLanguage = value;
            stringDataBase = null;

            SRResources.Fonts.UnloadAll();

            if( UpdateLanguageCallback != null ) {
                UpdateLanguageCallback();
            }

            if( UpdateFontReferenceCallback != null ) {
                UpdateFontReferenceCallback();
            }
        }
    }

    void Awake()
    {
        // Keeps the manager, its cached table and its event subscribers alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

//参照テーブルを取得
    Dictionary<string, string> stringDataBase;

    /// <summary>
    /// Returns the data row whose LocKey value names the current language, e.g. the row with LocKey
    /// "JP" when nowLanguage is JP. The row itself is returned, not a copy. Outside play mode it
    /// warns and returns null.
    /// </summary>
    Dictionary<string, string> GetStringDataBase() {
        StringDataBaseView content = null;
        if( Application.isPlaying ) {
			content = Singleton<GoogleDataLinker>.Instance.stringDataBaseView;
		}
		else if( null == content )
		{
			Debug.LogWarning( "GetLocalizationString Editor no find StringDataBaseView" );
			return null;
		}

		for( int i = 0; i < content.datas.Count; i++ )
		{
			string langKey = string.Empty;
			if( content.datas[i].TryGetValue( lockey, out langKey ) )
			{
				try
				{
                    EnumLanguage language = (EnumLanguage)Enum.Parse( typeof(EnumLanguage), langKey );

					if( this.nowLanguage == language )
					{
						return content.datas[i];
					}
				}
				catch
				{
					// A LocKey that is not an EnumLanguage name is logged, and the search goes on
					// with the next row.
					Debug.LogError( "Localization Goolge LocKey Error: " + langKey );
				}
			}
		}
        return null;
    }

	/// <summary>
	/// Returns the errorKey text instead of null when the table or the key is missing.
	/// </summary>
	public string GetLocalizationString( string locKey )
    {
        //参照テーブルを取得
        if( stringDataBase == null )
        {
            stringDataBase = GetStringDataBase();
        }

        if ( stringDataBase == null )
        {
            Debug.LogError("no Find StringDataBase");
            return errorKey;
        }
        
        //キーから文字を取る
        string text = string.Empty;
        if ( false == stringDataBase.TryGetValue( locKey, out text ) )
        {
            Debug.LogError( "GetLocalizationString no find key:" + locKey );
            return errorKey;
        }

        // Simplified Chinese text is rewritten with each pair from the first row of
        // translateCHSView, applied one after another, so a later pair also sees the replacements
        // made by earlier ones.
        if ( this.nowLanguage == EnumLanguage.CHS ) {
            var dict = Singleton<GoogleDataLinker>.Instance.translateCHSView.datas[0];
            foreach( var pair in dict ) {
                text = text.Replace( pair.Key, pair.Value );
            }
        }

        return text;
    }

    /// <summary>
    /// Overrides or adds keys in each language row of the string view, where stringDatas is keyed
    /// by the same LocKey value (e.g. "JP"). Because the cached table is one of these rows, merged
    /// values show up without resetting nowLanguage. Rows without LocKey, and languages absent from
    /// stringDatas, are skipped.
    /// </summary>
    public void UpdateLocalizationStrings( IDictionary< string, IDictionary<string, string> > stringDatas ) {
        var stringDatabaseView = Singleton<GoogleDataLinker>.Instance.stringDataBaseView;
        foreach( var data in stringDatabaseView.datas ) {
            var langKey = string.Empty;
            if( false == data.TryGetValue( lockey, out langKey ) ) {
                Debug.LogError( "Unknown Language is Google Data." );
                continue;
            }

            if( false == stringDatas.ContainsKey( langKey ) ) {
                Debug.Log( "Unknown Language in Setting." );
                continue;
            }

            var remotes = stringDatas[ langKey ];
            foreach( var pair in remotes ) {
                if( data.ContainsKey(pair.Key) ) {
                    data[ pair.Key ] = pair.Value;
                } else {
                    data.Add( pair.Key, pair.Value );
                }
            }
        }
    }

    /// <summary>
    /// False for traditional and simplified Chinese, Japanese and Korean; true for every other
    /// language.
    /// </summary>
    public bool CheckRoman() {
        switch( nowLanguage ) {
            case EnumLanguage.CHT:
            case EnumLanguage.CHS:
            case EnumLanguage.JP:
            case EnumLanguage.KR:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Noto Sans fonts serve the four CJK languages, and Envy Code Pro serves all others.
    /// </summary>
    public Font GetFontReference() {
        switch( nowLanguage ) {
            case EnumLanguage.CHS: return SRResources.Fonts.NotoSansSC_Regular.Load();
            case EnumLanguage.CHT: return SRResources.Fonts.NotoSansTC_Regular.Load();
            case EnumLanguage.JP: return SRResources.Fonts.NotoSansJP_Regular.Load();
            case EnumLanguage.KR: return SRResources.Fonts.NotoSansKR_Regular.Load();
            default: return SRResources.Fonts.Envy_Coder_Pro.Load();
        }
    }

}
