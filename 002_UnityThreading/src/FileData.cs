/*
 * Holds one file request: path, existence flag, container ID, byte contents and a list of
 * completion callbacks. The constructor seeds the list with the first callback, and since
 * OnCompleteActions is publicly readable, callers can append more callbacks to the same request.
 */
using System.Collections.Generic;

public class FileData
{
    bool exists;
    string path;
    string containerID;

    byte[] data;
    List<System.Action<FileData>> onCompleteActions;

    public bool Exists { set { exists = value; } }
    public string Path { set { path = value; } }
    public string ContainerID { set { containerID = value; } }
    public byte[] Data { set { data = value; } }
    public List<System.Action<FileData>> OnCompleteActions { get { return onCompleteActions; } private set { onCompleteActions = value; } }

    public FileData(string path, System.Action<FileData> onComplete)
    {
        Path = path;
        OnCompleteActions = new List<System.Action<FileData>>();
        onCompleteActions.Add(onComplete);
    }
}
