using System;
using System.IO;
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
                    return (ServerList_Obj)new BinaryFormatter().Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                LogWriter.InitLogWriter().Write("ERROR", "ServerConfigTools.Deserialize: " + ex.Message);
                return null;
            }
        }
    }
}
