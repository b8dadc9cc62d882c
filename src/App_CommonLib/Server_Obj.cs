/*
 * A serializable server entry, and the list of them that ServerConfigTools saves; the forms also
 * keep a password-hash entry in it, marked by its Description.
 */
using System;
using System.Collections.Generic;

namespace App_CommonLib
{
    [Serializable]
    public class Server_Obj
    {
        public int Index;
        public string Description;
        public string URL;
        public string ActiveBase;
        public char BrowserBase;
    }

    [Serializable]
    public class ServerList_Obj : List<Server_Obj>
    {
    }
}
