/*
 * Serializable build metadata record that BuildInformationManager fills by parsing a JSON
 * resource.
 */
using UnityEngine;

[System.Serializable]
public class BuildInformation
{
    public string defineSymbols;
    public string branch;
    public string revision;    
    public string jobNumber;    
    public string appId;    
    public string bundleVersion;
}
