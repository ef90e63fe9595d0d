/*
 * Converts objects to and from protobuf-net byte arrays through a MemoryStream; Deserialize<T>
 * reads back what Serialize<T> wrote when both use the same contract type.
 */
using System.IO;
using ProtoBuf;

/// <summary>プロトバフでのシリアライズです.</summary>
public static class SerializeUtils
{
    /// <summary>オブジェクトをバイト配列にします.</summary>
    /// <param name="obj">シリアライズするオブジェクト.</param>
    public static byte[] Serialize<T>(T obj)
    {
        using (var stream = new MemoryStream())
        {
            Serializer.Serialize(stream, obj);
            // ToArray copies only the written bytes, so the result stays valid after the stream is
            // disposed.
            return stream.ToArray();
        }
    }

    /// <summary>バイト配列からオブジェクトを復元します.</summary>
    /// <param name="data">バイト配列.</param>
    public static T Deserialize<T>(byte[] data)
    {
        using (var stream = new MemoryStream(data))
        {
            return Serializer.Deserialize<T>(stream);
        }
    }
}
