/*
 * Writes and reads a ServerList_Obj with BinaryFormatter. Serialize creates or overwrites the file
 * at path. Deserialize returns null both for a missing file and for any read failure, logging the
 * failure under the ERROR header, so callers must treat null as "no stored list".
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace App_CommonLib
{
    public class ServerConfigTools
    {
        public void Serialize(ServerList_Obj list, string path)
        {
            using (FileStream stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, list);
            }
        }

        public ServerList_Obj Deserialize(string path)
        {
            if (!File.Exists(path))
                return null;

            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    // A type outside the binder's list throws inside Deserialize, lands in the
                    // catch below and yields null.
                    return (ServerList_Obj)new BinaryFormatter { Binder = new ServerListBinder() }.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                LogWriter.InitLogWriter().Write("ERROR", "ServerConfigTools.Deserialize: " + ex.Message);
                return null;
            }
        }
    }

    // Data.bin holds a server list and nothing else: any other type is refused before it is created.
    class ServerListBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // assemblyName is ignored and names are looked up only in ServerList_Obj's assembly;
            // an unknown name gives null, which the check refuses.
            Type type = typeof(ServerList_Obj).Assembly.GetType(typeName);
            if (type != typeof(ServerList_Obj) && type != typeof(Server_Obj) && type != typeof(Server_Obj[]))
                throw new SerializationException("Not a server list type: " + typeName);
            return type;
        }
    }
}
