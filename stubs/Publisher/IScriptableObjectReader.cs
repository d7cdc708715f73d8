// Stand-in for the publisher's settings-asset reader base (not the real SDK): names the asset under Resources.
using UnityEngine;

public abstract class IScriptableObjectReader<TReader, TAsset>
    where TReader : IScriptableObjectReader<TReader, TAsset>
    where TAsset : ScriptableObject
{
    protected abstract string ScriptableObjectAssetNameInResources();
}
