/*
 * Holds an hour and minute, an on/off flag and a message text.
 */
using UnityEngine;

using static CliProto;

namespace AssemblyCSharp
{
    public class activityNotifyInfo
    {
        public byte hour = 0;
        public byte minute = 0;
        public bool bEnable = false;
        public string strMsg;
    }
}
