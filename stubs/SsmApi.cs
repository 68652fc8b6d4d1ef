// Stand-in for shpa3api.SsmApi, the API of a telephony (CTI) board, a device that can't be had here:
// only the members that frmRecorder calls. No board is present, so starting the CTI fails and every
// channel call reports failure.
using System.Text;

namespace shpa3api
{
    public class SsmApi
    {
        private const string NoBoard = "No CTI board is present.";

        public static int SsmStartCti(string configFile, string indexFile) { return -1; }
        public static int SsmCloseCti() { return 0; }
        public static string SsmGetLastErrMsgA() { return NoBoard; }
        public static int SsmGetMaxUsableBoard() { return 0; }
        public static int SsmGetMaxCfgBoard() { return 0; }
        public static int SsmGetMaxCh() { return -1; }
        public static int SpyGetMaxCic() { return -1; }
        public static int SsmGetChType(int ch) { return -1; }
        public static int SsmStartPickupAnalyze(int ch) { return -1; }
        public static int SsmSetRecVolume(int ch, int volume) { return -1; }
        public static int SsmRecToFile(int ch, string fileName, int format, int startPosition, uint duration, int mask, int user) { return -1; }
        public static int SsmStopRecToFile(int ch) { return -1; }
        public static int SsmSetRecMixer(int ch, bool enable, int volume) { return -1; }
        public static int SsmTalkWithEx(int ch1, int volume1, int ch2, int volume2) { return -1; }
        public static int SsmStopTalkWith(int ch1, int ch2) { return -1; }
        public static int SsmGetCallerId(int ch, StringBuilder callerId) { return -1; }
        public static int SsmGetPhoNumStr(int ch, StringBuilder phoneNumber) { return -1; }
        public static int SpyGetCallInCh(int ch) { return -1; }
        public static int SpyGetCallOutCh(int ch) { return -1; }
        public static int SpyGetCallerId(int ch, StringBuilder callerId) { return -1; }
        public static int SpyGetCalleeId(int ch, StringBuilder calleeId) { return -1; }
    }
}
