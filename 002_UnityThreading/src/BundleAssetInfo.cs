/*
 * Writes and reads a bundle index, made of asset-to-bundle lists, bundle dependency lists and an
 * asset name list, as DataContractSerializer XML under Application.dataPath/Resources. Serialize
 * writes this object to a per-language folder. DeserializeBundleAssetInfo reads a fixed posix file
 * into the private static instance rather than into the object it is called on.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using UnityEngine;

public class BundleAssetInfo
{
    public Dictionary<short, List<short>> AssetToBundleList;
    public Dictionary<short, List<short>> BundleDependencyList;
    public List<string> AssetList;

    private static BundleAssetInfo instance = null;

    private BundleAssetInfo()
    {
    }

    public void Serialize(string language)
    {
        StreamWriter stream = new StreamWriter(Application.dataPath + "/Resources/" + language + "/bundle_asset_info.bytes");
        try
        {
            DataContractSerializer sr = new DataContractSerializer(typeof(BundleAssetInfo));
            sr.WriteObject(stream.BaseStream, this);
        }
        finally
        {
            // Closing in finally releases the file even when WriteObject throws.
            stream.Close();
        }
    }

    public void DeserializeBundleAssetInfo()
    {
        StreamReader readStream = new StreamReader(Application.dataPath + "/Resources/posix/bundle_asset_info.bytes");
        try
        {
            DataContractSerializer sr = new DataContractSerializer(typeof(BundleAssetInfo));
            // A null XmlResolver stops the reader from fetching external resources named inside
            // the XML.
            XmlReader reader = XmlReader.Create(readStream, new XmlReaderSettings { XmlResolver = null });
            instance = (BundleAssetInfo)sr.ReadObject(reader);
        }
        finally
        {
            readStream.Close();
        }
    }
}
