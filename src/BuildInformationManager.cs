/*
 * Reads build metadata from a JSON text asset under Resources and returns the branch, revision,
 * job number and define symbols through out parameters. If the asset cannot be loaded or parses to
 * null, all four outputs stay as the "n/a" placeholder. The appId and bundleVersion fields of the
 * record are parsed but not returned.
 */
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class BuildInformationManager
{
    /// <summary>
    /// Resourcesディレクトリに存在するビルド情報ファイルが格納されているパスを指しています。
    /// </summary>
    public const string buildInformationPath = "Assets/Resources/BuildInformation.txt";

    /// <summary>
    /// Resourcesディレクトリに存在するビルド情報ファイルのファイル名を指しています。
    /// </summary>
    public const string buildInformationFilename = "BuildInformation.txt";

    /// <summary>
    /// マスターリリースやテスタビリティデプロイ時の指針となる情報が存在しない場合使用されます。    
    /// </summary>
    private const string notApplicable = "n/a";

    public static void GetBuildInformation(out string branchName, out string revisionHash, out string jobId, out string defineSymbols)
    {
        // Every output is set before any early return, so callers always receive four non-null
        // values on the fallback paths.
        branchName = notApplicable;
        revisionHash = notApplicable;
        jobId = notApplicable;
        defineSymbols = notApplicable;

        // Resources.Load takes a name without its extension, so "BuildInformation.txt" is reduced
        // to "BuildInformation" here.
        string filename = Path.GetFileNameWithoutExtension(buildInformationFilename);
        TextAsset asset = Resources.Load<TextAsset>(filename);
        if (asset == null)
        {
            return;
        }

        BuildInformation info = JsonConvert.DeserializeObject<BuildInformation>(asset.text);
        if (info == null)
        {
            return;
        }

        // A field missing from the JSON deserializes as null, not as the placeholder, so outputs
        // can be null on this path.
        branchName = info.branch;
        revisionHash = info.revision;
        jobId = info.jobNumber;
        defineSymbols = info.defineSymbols;
    }
}
