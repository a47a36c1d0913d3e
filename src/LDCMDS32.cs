/*
 * Declares managed bindings for the native library named in LdDll plus a few kernel32 and user32
 * calls, together with the constants, shared static variables and marshaled structs those calls
 * use. Callers pass values, or these static fields by reference, into the extern methods, and many
 * of those methods report an int status. CheckStatus then turns the status into dialogs, and for
 * the worst codes it offers to exit the process or to silence error beeps. CheckStatus reads only
 * the static Status field, so a call's result reaches it only when that field was the argument
 * passed by reference. Thin wrappers supply a throwaway active-array int to the *Active imports,
 * and a few helpers sleep for a given time.
 */
using System.Runtime.InteropServices;

namespace FireWorksSimulator
{
    /// <summary>
    /// Everything here is static, so each field is one process-wide variable shared by all callers.
    /// There is no locking, so code on different threads that uses the same field, such as Status
    /// or LDfr, reads and overwrites the same storage.
    /// </summary>
    internal static class LDCMDS32
    {
        /// <summary>
        /// Attribute arguments must be compile-time constants, which is why the library name is a
        /// const and not a field. P/Invoke binds each import lazily, so a missing or misnamed DLL
        /// appears as a DllNotFoundException at the first call, not when the class loads.
        /// </summary>
        private const string LdDll = "LD2000.dll";

        /// <summary>
        /// The four scanner values below are single bits (1, 2, 4, 8), so they can be OR-ed into
        /// one code; 1|2|4|8 = 15 is scALL. For example, scanner1|scanner3 = 5 selects the first
        /// and third. A short constant widens to int without a cast when passed to
        /// SetWorkingScanners.
        /// </summary>
        public const short scALL = 15;
        public const short scanner1 = 1;
        public const short scanner2 = 2;
        public const short scanner3 = 4;
        public const short scanner4 = 8;
        /// <summary>
        /// These five values are consecutive numbers and not bit flags, so OR-ing them gives
        /// another member instead of a combination. For example, LDS|LDA = 1|2 = 3, which equals
        /// ILD. Compare them with == and never test them with a mask.
        /// </summary>
        public const short LDS = 1;
        public const short LDA = 2;
        public const short ILD = 3;
        public const short DEC = 4;
        public const short LDB = 5;
        /// <summary>
        /// CORNERPT (4096, bit 12) and TRAVELBLANKPT (16384, bit 14) are single bits, while
        /// VECTORPT is 0. A bitwise AND against VECTORPT is therefore always 0; a value with
        /// neither bit set is what equals VECTORPT.
        /// </summary>
        public const short CORNERPT = 4096;
        public const short VECTORPT = 0;
        public const short TRAVELBLANKPT = 16384;
        /// <summary>
        /// These are bits 0, 1, 2 and 8 (256 = 1 &lt;&lt; 8), so they combine without overlap. For
        /// example, DU_LASEROUTPUT|DU_BLANKINGSLEW = 5 and adding DU_CUTSCAN gives 261.
        /// </summary>
        public const short DU_LASEROUTPUT = 1;
        public const short DU_LASERSCROLL = 2;
        public const short DU_BLANKINGSLEW = 4;
        public const short DU_CUTSCAN = 256;
        /// <summary>
        /// quickprocess sets no bits. The four nonzero values are bits 0 to 3, and fulldisplay =
        /// 1|2|4|8 = 15 switches on every one of them. To drop one flag from the full set, mask it
        /// out: fulldisplay &amp; ~clipping = 11.
        /// </summary>
        public const short quickprocess = 0;
        public const short eliminatewrap = 1;
        public const short perspective = 2;
        public const short clipping = 4;
        public const short rotation = 8;
        public const short fulldisplay = 15;
        /// <summary>
        /// Each RFF value is a single bit (64, 128, 1024, 2048, and below 32768 and 131072), so any
        /// subset ORs into one int. For example, RFF_NOBLIT|RFF_DOUBLEBUFFER = 2112.
        /// </summary>
        public const short RFF_NOBLIT = 64;
        public const short RFF_NOINITMINMAX = 128;
        public const short RFF_LASERCOLORS = 1024;
        public const short RFF_DOUBLEBUFFER = 2048;
        /// <summary>
        /// These two are int because 32768 and 131072 exceed short.MaxValue (32767), so declaring
        /// them short would not compile. OR-ing them with the short flags above promotes the result
        /// to int.
        /// </summary>
        public const int RFF_MONITORPZ = 32768;
        public const int RFF_ZONESELECT = 131072;

        /// <summary>
        /// This is the only input CheckStatus reads. A call such as InitialQMCheck(ref Status)
        /// writes into this field, and a following CheckStatus() then reports it. If a local
        /// variable is passed instead, CheckStatus sees whatever value the field held before.
        /// </summary>
        public static int Status;
        /// <summary>
        /// These four hold the session limits in the parameter order of BeginSession and
        /// CheckSessionSettings. Passing them by ref to CheckSessionSettings or BeginSessionEx lets
        /// the native side write into them, while BeginSession only receives copies.
        /// </summary>
        public static int maxbuffer;
        public static int maxframes;
        public static int maxpoints;
        public static int numberofundos;
        /// <summary>
        /// These are output slots for GetDates and GetSerialNumber. They hold what the library
        /// wrote only when the fields themselves were passed by ref. Note that GetDates takes
        /// LDdlldate before LDq32date, the reverse of the order declared here.
        /// </summary>
        public static int LDq32date;
        public static int LDdlldate;
        public static int boarddate;
        public static int serialnumber;
        /// <summary>
        /// These are the out values of QM32AvailMemEx and QM32DefragmentMem. QM32AvailMemEx also
        /// takes a TotalMemory ref that has no field here, so callers supply their own int for it.
        /// </summary>
        public static int largestblock;
        public static int totalfree;
        public static int numberofblocks;
        public static int numblockscombined;
        /// <summary>
        /// scannercode feeds SetWorkingScanners, so the scanner bitmask rules above apply to it.
        /// trackcode is also the argument name of SetWorkingTracks and Set_XYZ_TO_3D_Track. fr is
        /// the argument name of SetWorkingFrame, DisplayFrame and SetChangedFlag.
        /// </summary>
        public static int scannercode;
        public static int trackcode;
        public static int fr;
        /// <summary>
        /// These fields are declared max, min, ctr, but SetWorkingScale and SetWorkingScaleX/Y/Z
        /// take min first, then max, then ctr. Match the arguments by name, not by position. For
        /// example, SetWorkingScaleX(scaleXmin, scaleXmax, scaleXctr, deviceXmin, deviceXmax,
        /// deviceXctr).
        /// </summary>
        public static int scaleXmax;
        public static int scaleXmin;
        public static int scaleXctr;
        public static int scaleYmax;
        public static int scaleYmin;
        public static int scaleYctr;
        public static int scaleZmax;
        public static int scaleZmin;
        public static int scaleZctr;
        public static int deviceXmax;
        public static int deviceXmin;
        public static int deviceXctr;
        public static int deviceYmax;
        public static int deviceYmin;
        public static int deviceYctr;
        public static int deviceZmax;
        public static int deviceZmin;
        public static int deviceZctr;
        /// <summary>
        /// The F axis has only max and ctr fields, with no min, which matches the four parameters
        /// of SetWorkingScaleF.
        /// </summary>
        public static int scaleFmax;
        public static int scaleFctr;
        public static int deviceFmax;
        public static int deviceFctr;
        /// <summary>
        /// Strings here start as null until assigned, and a null string reaches the native side as
        /// a null pointer. The file imports take these strings by value, so the library can read
        /// them but cannot change the managed string.
        /// </summary>
        public static string dirfilename;
        public static string password;
        /// <summary>
        /// These open/save frame numbers are the ref arguments of LoadLFile, LoadLDA, LoadLDB,
        /// LoadLDSecure and SaveLFile. Passing the fields themselves lets the library update them
        /// in place.
        /// </summary>
        public static int opentofr;
        public static int openfromfr;
        public static int openformat;
        public static string opendirname;
        public static string openfilename;
        public static int diskfromfr;
        /// <summary>
        /// filenote is a string, so it fits SaveLFile but not ReadFileInfo, which needs a
        /// StringBuilder buffer. Text read through ReadFileInfo has to be copied here by the
        /// caller.
        /// </summary>
        public static string filenote;
        public static int savetofr;
        public static int savefromfr;
        public static int saveformat;
        public static string savedirname;
        public static string savefilename;
        public static int numberofdiskframes;
        public static string palfilename;
        public static string openpalfilename;
        public static string savepalfilename;
        /// <summary>
        /// pt is the point index argument of ReadPoint and WritePoint. LDfr is a default lfr until
        /// filled: its framenote is null and its ints are 0.
        /// </summary>
        public static int pt;
        public static lfr LDfr;
        public static int ptsinframe;
        public static int insertmode;
        public static string findframenote;
        public static int framefound;
        public static int frompt;
        public static int topt;
        /// <summary>
        /// Offset, move, resize and rotate values for the *PointsActive imports. The imports take
        /// them in X, Y, Z order even though the fields are declared with Y or Z first. mask is
        /// passed unchanged as the mask argument of each of those calls.
        /// </summary>
        public static int Zoffset;
        public static int XOffset;
        public static int YOffset;
        public static int mask;
        public static int Ymove;
        public static int Xmove;
        public static int Zmove;
        /// <summary>
        /// The resize and rotate percentages are floats and are passed as C# float, which is a
        /// 4-byte single. Their centers are ints.
        /// </summary>
        public static float YresizePct;
        public static float XresizePct;
        public static float ZresizePct;
        public static int YresizeCtr;
        public static int XresizeCtr;
        public static int ZresizeCtr;
        public static float YrotatePct;
        public static float XrotatePct;
        public static float ZrotatePct;
        public static int YrotateCtr;
        public static int XrotateCtr;
        public static int ZrotateCtr;
        /// <summary>
        /// Frame numbers for CopyFrameActive, CopyBlock, ReverseBlock, DeleteFrames and
        /// MergeFrames. The blockstart and blockend pair bounds a range of frames.
        /// </summary>
        public static int sourcefr;
        public static int destfr;
        public static int blockstart;
        public static int blockend;
        public static int source1fr;
        public static int source2fr;
        /// <summary>
        /// beampark and leftrighttogether feed DisplayUpdateMode. eyeseparation and endofscandelay
        /// are the first two arguments of DisplayStereoSettings, whose three voltage arguments have
        /// no field here.
        /// </summary>
        public static int beampark;
        public static int leftrighttogether;
        public static float eyeseparation;
        public static int endofscandelay;
        /// <summary>
        /// Arguments for DisplaySize, DisplayCSize and DisplayPosition, all passed by value as
        /// floats.
        /// </summary>
        public static float XSize;
        public static float YSize;
        public static float ZSize;
        public static float Csize;
        public static float BBsize;
        public static float intensity;
        public static float trackCsize;
        public static float XPosition;
        public static float YPosition;
        /// <summary>
        /// Each desired rate goes out by value and each actual rate comes back by ref.
        /// DisplayFreq(desiredpps, ref actualpps) can therefore leave a different achieved rate in
        /// actualpps.
        /// </summary>
        public static int desiredpps;
        public static int actualpps;
        /// <summary>
        /// DisplayFreq3 takes Point, Vector, Abstract in that order, while these fields are
        /// declared Vector, Point, Abstract. Pass the arguments by name to avoid swapping rates.
        /// </summary>
        public static int desiredVectorpps;
        public static int desiredPointpps;
        public static int desiredAbstractpps;
        public static int actualVectorpps;
        public static int actualPointpps;
        public static int actualAbstractpps;
        /// <summary>
        /// displaycomplexity is the argument name of DisplayFlags. scanstart and scanend bound
        /// DisplayScanLimits. The last three are DisplaySkew's arguments, which it takes as
        /// intertrackpts, blankcolorshift, beambrushshift, not in the order declared here.
        /// </summary>
        public static int displaycomplexity;
        public static int scanstart;
        public static int scanend;
        public static int blankcolorshift;
        public static int intertrackpts;
        public static int beambrushshift;
        /// <summary>
        /// Scale, pre-translation, rotation center, angles, post-translation and perspective each
        /// have their own Display* import taking X, Y, Z in that order. Here the fields are
        /// declared Y first, so positional copying would swap axes.
        /// </summary>
        public static float Yscale;
        public static float Xscale;
        public static float Zscale;
        public static float Ypre;
        public static float Xpre;
        public static float Zpre;
        public static float Yrotcenter;
        public static float Xrotcenter;
        public static float Zrotcenter;
        /// <summary>
        /// Each angle exists twice, once for DisplayAngle and once for DisplayAngleDegrees. Nothing
        /// here converts between the pair, so setting Xangle leaves Xangledeg unchanged.
        /// </summary>
        public static float Yangle;
        public static float Xangle;
        public static float Zangle;
        public static float Yangledeg;
        public static float Xangledeg;
        public static float Zangledeg;
        /// <summary>
        /// The W angles pair the same way for DisplayWangle and DisplayWAngleDegrees. Again,
        /// nothing here keeps the degree and non-degree fields in step.
        /// </summary>
        public static float YWangle;
        public static float XWangle;
        public static float ZWangle;
        public static float YWangledeg;
        public static float XWangledeg;
        public static float ZWangledeg;
        public static float Ypost;
        public static float Xpost;
        public static float Zpost;
        /// <summary>
        /// vpdist is DisplayPerspective's first argument, followed by Xobs, Yobs, Zobs. It is
        /// declared between Yobs and Xobs here, so take care with the order.
        /// </summary>
        public static float Yobs;
        public static float vpdist;
        public static float Xobs;
        public static float Zobs;
        /// <summary>
        /// The six window bounds feed DisplayWindow in left, right, bottom, top, rear, front order.
        /// DisplayWindowX, DisplayWindowY and DisplayWindowZ set one pair at a time.
        /// </summary>
        public static float winleft;
        public static float winright;
        public static float winbottom;
        public static float wintop;
        public static float winrear;
        public static float winfront;
        public static int displayminpts;
        /// <summary>
        /// These are auto-rotate arguments. ARinit* and the animate range go to AutoRotateInit,
        /// ARspeed* and ARtenths go to AutoRotateIncrement (whose parameter is named ARtenthsflag),
        /// and the last three go to AutoRotatePlus along with a fourth extra argument that has no
        /// field.
        /// </summary>
        public static float ARinitY;
        public static float ARinitX;
        public static float ARinitZ;
        public static int ARanimatestart;
        public static int ARanimateend;
        public static int ARtrackcode;
        public static float ARspeedY;
        public static float ARspeedX;
        public static float ARspeedZ;
        public static int ARtenths;
        public static int ARrotation;
        public static int ARabstract;
        public static int ARanimate;
        public static string commnote;
        /// <summary>
        /// This is the beep flag passed to QM32BeepOnError. Within this class only
        /// DoYouWantToTurnOffBeeps writes it, setting it to 0 just before passing it on.
        /// </summary>
        public static int QM32beepflag;
        /// <summary>
        /// These are in/out slots for the color conversion imports. Each one takes all its
        /// arguments by ref, so even the supply* values could be rewritten by the native side when
        /// these fields are passed.
        /// </summary>
        public static int supplyblue;
        public static int supplyred;
        public static int supplygreen;
        public static int supplymsb;
        public static int supplysat;
        public static int supplyval;
        public static int supplyhue;
        public static int returnRGB;
        public static int supplyRGB;
        public static int returnblue;
        public static int returnred;
        public static int returngreen;
        public static int returnmsb;
        public static int returnsat;
        public static int returnval;
        public static int returnhue;
        public static int returnHSV;
        public static int supplyHSV;
        /// <summary>
        /// This is a default creg with every field 0 until assigned. It is the by-ref buffer for
        /// ReadColorReg and WriteColorReg.
        /// </summary>
        public static creg colorreg;
        /// <summary>
        /// The edges and maglevel feed SetLaserWindow, which takes left, right, bottom, top,
        /// maglevel, not the order declared here.
        /// </summary>
        public static int topedge;
        public static int rightedge;
        public static int leftedge;
        public static int bottomedge;
        public static int maglevel;
        /// <summary>
        /// These are the flag arguments of the RedrawFrame* and DrawGrid imports. viewmodeflag also
        /// appears as the first argument of SetLaserChar.
        /// </summary>
        public static int showcoloratpts;
        public static int viewmodeflag;
        public static int ClearScreenFlag;
        public static int showbeambrush;
        public static int highlightcolor;
        public static int showzeroflag;
        public static int gridVvalue;
        public static int gridHvalue;
        public static int cleargridflag;
        public static int showgridflag;
        /// <summary>
        /// These are character settings for LoadFont, SetLaserChar, LaserChar and
        /// GetLaserCharExtent. The *End values and the two extents come back by ref, while the
        /// start, begin point and ASCII code go in by value.
        /// </summary>
        public static string fontdirfilename;
        public static int charAutoAnchor;
        public static int charAutoBlank;
        public static int charDensity;
        public static int charWidth;
        public static int charHeight;
        public static int charAngleDetect;
        public static int charMaxAngle;
        public static int charRGBColor;
        public static int charLetterspace;
        public static int charLinespace;
        public static int charYStart;
        public static int charASCII;
        public static int charXStart;
        public static int charBeginPt;
        public static int charYEnd;
        public static int charXEnd;
        public static int charEndPt;
        public static int charXExtent;
        public static int charYExtent;
        public static int charnWidth;
        public static int charEHeight;
        /// <summary>
        /// CP* are the seven arguments of ConvertToPointFrame and VO* the seven of
        /// DisplayObjectSettings. Both imports take begin, mid, end, density for the visible group,
        /// then begin, end, density for the blank group.
        /// </summary>
        public static int CPvisibleend;
        public static int CPvisiblebegin;
        public static int CPvisiblemid;
        public static int CPvisibledensity;
        public static int CPblankend;
        public static int CPblankbegin;
        public static int CPblankdensity;
        public static int VOvisibleend;
        public static int VOvisiblebegin;
        public static int VOvisiblemid;
        public static int VOvisibledensity;
        public static int VOblankend;
        public static int VOblankbegin;
        public static int VOblankdensity;
        /// <summary>
        /// This field is named after the out argument of GetShowtimeMilliseconds, which fills it by
        /// ref.
        /// </summary>
        public static int lastshowframe;

        /// <summary>
        /// Every library import uses the same attribute settings. ExactSpelling binds only the
        /// exact C# name or EntryPoint, with no A/W suffix search. CharSet.Ansi sends strings as
        /// ANSI bytes. SetLastError makes Marshal.GetLastWin32Error meaningful after the call.
        /// Since no CallingConvention is given, the default Winapi convention applies.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InitialQMCheck(ref int Status);
        /// <summary>
        /// Here the four limits go in by value and only Status is written back. Use BeginSessionEx
        /// when the limits themselves should come back updated.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void BeginSession(int maxframes, int maxpoints, int maxbuffer, int numberofundos, ref int Status);
        /// <summary>
        /// Every argument, including version, is passed by reference, so the native side can both
        /// read and overwrite each one. Pass variables that hold sensible inputs and can take
        /// changed values.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void BeginSessionEx(ref int version, ref int maxframes, ref int maxpoints, ref int maxbuffer, ref int numberofundos, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void CheckSession(ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void CheckSessionSettings(ref int maxframes, ref int maxpoints, ref int maxbuffer, ref int numberofundos, ref int Status);
        /// <summary>
        /// EndSession, RebootQM32 and ResetLD take no arguments and return nothing, so they give no
        /// status to check afterwards.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void EndSession();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RebootQM32();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ResetLD();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GetLDStatus(ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GetDates(ref int LDdlldate, ref int LDq32date, ref int boarddate);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GetSerialNumber(ref int serialnumber);
        /// <summary>
        /// All four arguments are refs that the native side can write. TotalMemory has no static
        /// field in this class.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void QM32AvailMemEx(ref int TotalMemory, ref int totalfree, ref int largestblock, ref int numberofblocks);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void QM32DefragmentMem(ref int numblockscombined);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetWorkingScanners(int scannercode);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetWorkingTracks(int trackcode);
        /// <summary>
        /// SetWorkingFrame selects a frame by value. GetWorkingFrame writes the current one into
        /// its ref argument, and that argument has no matching field here.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetWorkingFrame(int fr);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GetWorkingFrame(ref int ReturnCurrentFrame);
        /// <summary>
        /// Unlike the per-axis forms, this one takes no center or device values, just min then max
        /// for X, Y and Z in turn.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetWorkingScale(int scaleXmin, int scaleXmax, int scaleYmin, int scaleYmax, int scaleZmin, int scaleZmax);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetWorkingScaleX(int scaleXmin, int scaleXmax, int scaleXctr, int deviceXmin, int deviceXmax, int deviceXctr);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetWorkingScaleY(int scaleYmin, int scaleYmax, int scaleYctr, int deviceYmin, int deviceYmax, int deviceYctr);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetWorkingScaleZ(int scaleZmin, int scaleZmax, int scaleZctr, int deviceZmin, int deviceZmax, int deviceZctr);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetWorkingScaleF(int scaleFmax, int scaleFctr, int deviceFmax, int deviceFctr);
        /// <summary>
        /// Both strings are marshaled as ANSI input. The frame range and Status are refs, so the
        /// library can adjust the range and report the outcome in the same call.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LoadLFile(string dirfilename, ref int openfromfr, ref int opentofr, string password, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LoadLDA(string dirfilename, ref int diskfromfr, ref int openfromfr, ref int opentofr, string password, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LoadLDB(string dirfilename, ref int diskfromfr, ref int openfromfr, ref int opentofr, string password, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LoadLDSecure(string dirfilename, ref int diskfromfr, ref int openfromfr, ref int opentofr, string password, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SaveLFile(string dirfilename, string filenote, ref int savefromfr, ref int savetofr, ref int saveformat, string password, ref int Status);
        /// <summary>
        /// A StringBuilder is marshaled as a writable buffer sized by its Capacity. The native side
        /// can therefore fill filenote in place, and the capacity sets how much room it gets.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ReadFileInfo(string dirfilename, System.Text.StringBuilder filenote, ref int numberofdiskframes, ref int openformat, string password, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LoadPalette(string palfilename, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SavePalette(string palfilename, ref int Status);
        /// <summary>
        /// lpt holds only ints, so it is blittable and a ref to it passes the address of the
        /// caller's variable directly. A ref to an array element such as LDpt[0] passes the address
        /// of that element within the array.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ReadPoint(int pt, ref lpt LDpt);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void WritePoint(int pt, ref lpt LDpt);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetChangedFlag(int fr, int state);
        /// <summary>
        /// ReadFrame and WriteFrame take one lfr and one lpt by ref. lfr contains a ByValTStr
        /// string, so it is copied to and from a native buffer rather than pinned.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ReadFrame(ref lfr LDfr, ref lpt LDpt);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ReadFrameStruct(int fr, ref lfr LDfr);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void WriteFrame(ref lfr LDfr, ref lpt LDpt);
        /// <summary>
        /// ReadNumPoints writes the point count into its ref argument. SetInsertOnWrite and
        /// FindFrame pass their int and string inputs by value, and FindFrame returns its match
        /// through framefound.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ReadNumPoints(ref int ptsinframe);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetInsertOnWrite(int insertmode);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void FindFrame(string findframenote, ref int framefound);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DeletePoints(int frompt, int topt);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InsertPoints(int frompt, int topt);
        /// <summary>
        /// Each *Active import takes a trailing ref int named activearray. The wrappers further
        /// down pass a local zero there and never look at it afterwards.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InvertPointsActive(int frompt, int topt, int XOffset, int YOffset, int Zoffset, int mask, ref int activearray);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void MovePointsActive(int frompt, int topt, int Xmove, int Ymove, int Zmove, int mask, ref int activearray);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ResizePointsActive(int frompt, int topt, float XresizePct, float YresizePct, float ZresizePct, int XresizeCtr, int YresizeCtr, int ZresizeCtr, int mask, ref int activearray);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RotatePointsActive(int frompt, int topt, float XrotatePct, float YrotatePct, float ZrotatePct, int XrotateCtr, int YrotateCtr, int ZrotateCtr, int mask, ref int activearray);
        /// <summary>
        /// Only the *Active forms exist as imports for copying, moving, resizing, rotating and
        /// undo. The CopyFrame, MovePoints and similar methods below supply the activearray
        /// argument for them.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void CopyFrameActive(int sourcefr, int destfr, ref int activearray);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void CopyBlock(int blockstart, int blockend, int destfr);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ReverseBlock(int blockstart, int blockend);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DeleteFrames(int blockstart, int blockend);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void MergeFrames(int source1fr, int source2fr, int destfr);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void FrameToUndoActive(ref int activearray);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void UndoToFrameActive(ref int activearray);
        /// <summary>
        /// DisplayUpdate takes no arguments. DisplayUpdateEx takes a mode int, and
        /// DisplayUpdateToFrame takes a target frame.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayUpdate();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayUpdateEx(int mode);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayUpdateMode(int beampark, int leftrighttogether);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayUpdateToFrame(int Frame);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayStereoSettings(float eyeseparation, int endofscandelay, float stereoIdleVoltage, float stereoLeftVoltage, float stereoRightVoltage);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayFrame(int fr);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplaySize(float XSize, float YSize, float ZSize, float Csize, float BBsize);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayCSize(float trackCsize);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayPosition(float XPosition, float YPosition);
        /// <summary>
        /// desiredpps goes in by value and actualpps comes back by ref, so the achieved rate can
        /// differ from what was asked for.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayFreq(int desiredpps, ref int actualpps);
        /// <summary>
        /// The parameter order is Point, Vector, Abstract for both the desired and the actual
        /// groups.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayFreq3(int desiredPointpps, int desiredVectorpps, int desiredAbstractpps, ref int actualPointpps, ref int actualVectorpps, ref int actualAbstractpps);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayFlags(int displaycomplexity);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayScanLimits(int scanstart, int scanend);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplaySkew(int intertrackpts, int blankcolorshift, int beambrushshift);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayScale(float Xscale, float Yscale, float Zscale);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayPreTrans(float Xpre, float Ypre, float Zpre);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayRotCenter(float Xrotcenter, float Yrotcenter, float Zrotcenter);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayAngle(float Xangle, float Yangle, float Zangle);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayAngleDegrees(float Xangledeg, float Yangledeg, float Zangledeg);
        /// <summary>
        /// The C# name is DisplayWangle but the export is DisplayWAngle. Since ExactSpelling is
        /// set, removing EntryPoint would make the first call throw EntryPointNotFoundException.
        /// </summary>
        [DllImport(LdDll, EntryPoint = "DisplayWAngle", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayWangle(float XWangle, float YWangle, float ZWangle);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayWAngleDegrees(float XWangledeg, float YWangledeg, float ZWangledeg);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayPostTrans(float Xpost, float Ypost, float Zpost);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayPerspective(float vpdist, float Xobs, float Yobs, float Zobs);
        /// <summary>
        /// DisplayDepthCue takes its three floats by value, and none of them has a static field in
        /// this class.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayDepthCue(float DepthEffect, float MinimumZ, float MaximumZ);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayWindow(float winleft, float winright, float winbottom, float wintop, float winrear, float winfront);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayWindowX(float winleft, float winright);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayWindowY(float winbottom, float wintop);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayWindowZ(float winrear, float winfront);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayMinimumPoints(int displayminpts);
        /// <summary>
        /// AutoRotateInit, AutoRotateIncrement and AutoRotatePlus take only values, so nothing
        /// comes back from them.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void AutoRotateInit(float ARinitX, float ARinitY, float ARinitZ, int ARanimatestart, int ARanimateend, int ARtrackcode);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void AutoRotateIncrement(float ARspeedX, float ARspeedY, float ARspeedZ, int ARtenthsflag);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void AutoRotatePlus(int ARrotation, int ARabstract, int ARanimate, int extra);
        /// <summary>
        /// ProjectionZone holds arrays, so it is not blittable. A ref argument makes the marshaler
        /// copy the whole 21400-byte image out before the call and back after it. Its four array
        /// fields should have been allocated, for example with Initialize, before the struct is
        /// passed.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ReadProjectionZone(int ZoneNumber, ref ProjectionZone Zone);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void WriteProjectionZone(int ZoneNumber, ref ProjectionZone Zone);
        /// <summary>
        /// The zone file imports report through their own ref Status. As with every other import,
        /// CheckStatus sees that value only if the static Status field was the argument.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LoadProjectionZones(string zonefilename, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SaveProjectionZones(string zonefilename, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayProjectionZones(int ZoneCode);
        /// <summary>
        /// WriteToLDCommWindow sends commnote as an ANSI string. DoYouWantToExit below calls
        /// OpenLDCommWindow after every exit prompt.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void OpenLDCommWindow();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void WriteToLDCommWindow(string commnote);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void CloseLDCommWindow();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void QM32BeepOnError(int QM32beepflag);
        /// <summary>
        /// QMDMXMode sends six ints by value. QMDMXInput returns a channel value through its ref
        /// Data, and QMDMXOutput sends one by value.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void QMDMXMode(int DMXMode, int DMXBreakLength, int DMXMABLength, int DMXStartCode, int DMXNumChannels, int DMXPacketDelay);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void QMDMXInput(int Channel, ref int Data);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void QMDMXOutput(int Channel, int Data);
        /// <summary>
        /// The export names use a lowercase "to" (RGB4toRGB1) while the C# names use "To".
        /// EntryPoint keeps the binding exact, so rename only the C# side.
        /// </summary>
        [DllImport(LdDll, EntryPoint = "RGB4toRGB1", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RGB4ToRGB1(ref int supplyred, ref int supplygreen, ref int supplyblue, ref int supplymsb, ref int returnRGB);
        [DllImport(LdDll, EntryPoint = "RGB1toRGB4", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RGB1ToRGB4(ref int supplyRGB, ref int returnred, ref int returngreen, ref int returnblue, ref int returnmsb);
        [DllImport(LdDll, EntryPoint = "RGBtoHSV", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RGBToHSV(ref int supplyRGB, ref int returnHSV);
        /// <summary>
        /// HSVtoRGB already matches its export name exactly, so it needs no EntryPoint.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void HSVtoRGB(ref int supplyHSV, ref int returnRGB);
        /// <summary>
        /// A creg holds only ints, so it is blittable and passed by address. The library reads and
        /// writes the caller's struct directly.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ReadColorReg(ref creg colorreg);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void WriteColorReg(ref creg colorreg);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void UseDefaultColors();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetLaserWindow(int leftedge, int rightedge, int bottomedge, int topedge, int maglevel);
        /// <summary>
        /// These drawing imports take window and device-context handles as int.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RedrawFrameFast(int hwnd, int Framenumber, int viewmodeflag, int ClearScreenFlag, int showbeambrush);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RedrawFrameFastDC(int hwnd, int hdc, int Framenumber, int viewmodeflag, int ClearScreenFlag, int showbeambrush);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RedrawFrame(int hwnd, int frompt, int topt, int viewmodeflag, int ClearScreenFlag, int highlightcolor, int showcoloratpts, int showbeambrush);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RedrawFrameActive(int hwnd, int frompt, int topt, int viewmodeflag, int ClearScreenFlag, int highlightcolor, int showcoloratpts, int showbeambrush, ref int activearray);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void RedrawFrameActiveDC(int hwnd, int hdc, int frompt, int topt, int viewmodeflag, int ClearScreenFlag, int highlightcolor, int showcoloratpts, int showbeambrush, ref int activearray);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DrawGrid(int hwnd, int gridHvalue, int gridVvalue, int cleargridflag, int showzeroflag, int showgridflag);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void Set_XYZ_TO_3D_Track(int trackcode);
        /// <summary>
        /// XYZ_TO_3D takes three coordinates by value and writes the screen position and a visible
        /// flag into its three ref arguments.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void XYZ_TO_3D(int xcoord, int ycoord, int zcoord, ref int x3D, ref int y3D, ref int visibleflag);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LoadFont(string fontdirfilename, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetLaserChar(int viewmodeflag, int charAutoBlank, int charAutoAnchor, int charDensity, int charWidth, int charHeight, int charMaxAngle, int charAngleDetect, int charRGBColor);
        /// <summary>
        /// LaserChar writes the end position and end point back through its refs.
        /// GetLaserCharExtent likewise returns both extents by ref for a given character code.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LaserChar(int charASCII, int charXStart, int charYStart, int charBeginPt, ref int charXEnd, ref int charYEnd, ref int charEndPt);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GetLaserCharExtent(int charASCII, ref int charXExtent, ref int charYExtent);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ConvertToVectorFrame(int OptimizePath, int PreserveBlanking, int StartingX, int StartingY, int StartingZ);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void ConvertToPointFrame(int CPvisiblebegin, int CPvisiblemid, int CPvisibleend, int CPvisibledensity, int CPblankbegin, int CPblankend, int CPblankdensity);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayObjectSettings(int VOvisiblebegin, int VOvisiblemid, int VOvisibleend, int VOvisibledensity, int VOblankbegin, int VOblankend, int VOblankdensity);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InitAbstractOsc1(float XPhase, float YPhase, float ZPhase);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InitAbstractOsc2(float XPhase, float YPhase, float ZPhase);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InitAbstractOsc3(float XPhase, float YPhase, float ZPhase);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InitAbstractMod1(float ModPhase);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InitAbstractMod2(float ModPhase);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void InitAbstractColorNew(float ColorPhasePhase);
        /// <summary>
        /// The three oscillators and two modulators are set by separate imports with identical
        /// signatures. OscSelect in the two getters below picks which one is read.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetAbstractOsc1(float XFreq, float YFreq, float ZFreq, float XSize, float YSize, float ZSize, int Wave);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetAbstractOsc2(float XFreq, float YFreq, float ZFreq, float XSize, float YSize, float ZSize, int Wave);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetAbstractOsc3(float XFreq, float YFreq, float ZFreq, float XSize, float YSize, float ZSize, int Wave);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetAbstractMod1(float ModFreq, float ModAmplitude, int Wave);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetAbstractMod2(float ModFreq, float ModAmplitude, int Wave);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetAbstractColorNew(float ColorFreq, int ColorWave);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GenerateAbstractNew(int NumVisible, int NumOverscan, int NumOverlap);
        /// <summary>
        /// Both getters return their results through ref floats and a ref int, so they need
        /// variables and not literal arguments.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GetAbstractPhase(int OscSelect, ref float XPhase, ref float YPhase, ref float ZPhase);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GetAbstractFreqSizeWave(int OscSelect, ref float XFreq, ref float YFreq, ref float ZFreq, ref float XSize, ref float YSize, ref float ZSize, ref int Wave);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void AbstractToFrame();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void FrameToAbstract();
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayAbstractSettings(int NumVisible, int NumOverscan, int NumOverlap);
        /// <summary>
        /// Here the status comes back through the ref argument. LoadShow below wraps this import
        /// with a fixed StructureTypes value.
        /// </summary>
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void LoadShowStructures(string filename, int StructureTypes, ref int Status);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void GetShowtimeMilliseconds(ref int lastshowframe);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayFrameMix(int ToFrame, float MixValue);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayHueOffset(int HueStart, int HueEnd, int HueNew);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplaySaturation(float SaturationLevel);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void SetResetTTL(int IOmask, int outputvalue);
        [DllImport(LdDll, ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void DisplayPortLong(int IOmask, int outputvalue, ref int inputvalue);
        /// <summary>
        /// These kernel32 imports name the ANSI "A" exports explicitly. ExactSpelling stops the
        /// runtime from appending the A suffix itself, so without the suffix the lookup would fail.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileIntA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetPrivateProfileInt(string lpApplicationName, string lpKeyName, int nDefault, string lpFileName);
        /// <summary>
        /// The Win32 call copies at most nSize characters, including the terminator, into
        /// lpReturnedString and returns the count copied. Keep nSize no larger than the
        /// StringBuilder's Capacity.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);
        /// <summary>
        /// Both calls return the path length on success. If nSize is too small they return the size
        /// needed instead, and the buffer does not receive the path.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetWindowsDirectoryA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetWindowsDirectory(System.Text.StringBuilder lpBuffer, int nSize);
        [DllImport("kernel32", EntryPoint = "GetSystemDirectoryA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetSystemDirectory(System.Text.StringBuilder lpBuffer, int nSize);
        /// <summary>
        /// This is the user32 SetWindowPos with every handle and flag passed as int. Its return
        /// value is nonzero on success.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetWindowPos", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SetWindowPos(int hwnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int wFlags);

        /// <summary>
        /// Maps the shared Status code to a user message. 0 and -11 through -16 return at once.
        /// Several codes (-201, -501, -502, -530 to -533, -539) also return without any dialog.
        /// The other paths show a MessageBox; the board-error paths show the text built here before
        /// the exit and beep prompts.
        /// </summary>
        public static void CheckStatus()
        {
            object currentMSCN = null;
            object currentscene = null;
            object currenteffect = null;
            object currenttransition = null;
            object currentTDC = null;
            string message;
            string title;
            // "\r\n" is the Windows line break that MessageBox shows as a new line.
            string newLine = "\r\n";

            if (Status == 0) return;
            // The single & evaluates both comparisons, which has no side effect here, so the
            // result is the same as &&. For example, -12 returns at this line, while -17 and -10
            // continue to the switch.
            if (Status >= -16 & Status <= -11) return;

            // Debug.WriteLine is marked Conditional("DEBUG"), so in a release build this line is
            // compiled away.
            System.Diagnostics.Debug.WriteLine("An error has occurred. Status =" + Status);
            // This puts back the default arrow in case a wait cursor was set, before any dialog
            // appears.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // Every case that appends to message starts with this prefix. For Status = -901 the
            // dialog begins "LD status/error number -901." followed by a new line.
            message = "LD status/error number " + Status.ToString() + "." + newLine;

            // Codes not listed here, including -517, -518, -520 to -529 and -534 to -538, fall to
            // default. There they get the unknown-error dialog plus the exit and beep prompts.
            switch (Status)
            {
                // This is a plain OK dialog with no icon, and it has no follow-up prompts.
                case -31:
                    message += "You are trying to create a point-oriented frame. But ";
                    message += "the existing frame is already point-oriented.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Already point-oriented");
                    return;
                // Both board-level codes here, -1 and -2, show an exclamation dialog and then
                // offer to exit. Unlike the default case, they do not ask about beeps.
                case -1:
                    IsUserIgnoringQM32Errors();
                    message += "A problem has developed in the QM2000 ";
                    message = message + "(a command returned an incorrect number of bytes). " + newLine;
                    message += "The QM2000 may have come loose in its socket, or another board ";
                    message += "may now be causing address conflicts.";
                    title = "CheckStatus: QM2000 FIFO read error";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    return;
                case -2:
                    IsUserIgnoringQM32Errors();
                    message += "A problem has developed in the QM2000's software ";
                    message += "(or other boards have started causing address conflicts, ";
                    message += "or the QM board became loosened in its socket). ";
                    title = "CheckStatus: QM software error";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    return;
                // This shows an informational dialog only, with no exit prompt.
                case -101:
                    IsUserIgnoringQM32Errors();
                    message = message + "A session is not running. " + newLine;
                    message += "You must first start a session.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: CheckSession error");
                    return;
                // -201 is silent: nothing is shown and nothing else happens.
                case -201:
                    return;
                // The file error cases -401 to -407 assign message instead of appending to it.
                // Their dialogs therefore drop the "LD status/error number" prefix and show only
                // the one-line text.
                case -401:
                    message = "File not found.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: File error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -402:
                    message = "Wrong type of file.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: File error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -403:
                    message = "Disk is full. File will not be saved.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: File error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -404:
                    message = "Disk is write protected.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: File error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -405:
                    message = "File is write protected.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: File error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -406:
                    message = "Unknown (miscellaneous) file load/save error.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: File error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -407:
                    message = "Filename is too long. It must be 127 or fewer characters.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: File error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                // -501 and -502 return without any dialog.
                case -501:
                case -502:
                    IsUserIgnoringQM32Errors();
                    return;
                // -511 to -515 each append a range message and a variable label. -516 shows the
                // same kind of range message without a label.
                case -511:
                    IsUserIgnoringQM32Errors();
                    message = message + "Showtime TDC out of range." + newLine;
                    message = message + "(TDC number higher than allowed.)" + newLine;
                    message = message + "Current value of variable 'currentTDC':" + currentTDC;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -512:
                    IsUserIgnoringQM32Errors();
                    message = message + "Showtime transition out of range." + newLine;
                    message = message + "(Transition number higher than allowed.)" + newLine;
                    message = message + "Current value of variable 'currenttransition':" + currenttransition;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -513:
                    IsUserIgnoringQM32Errors();
                    message = message + "Showtime effect out of range." + newLine;
                    message = message + "(Effect number higher than allowed.)" + newLine;
                    message = message + "Current value of variable 'currenteffect':" + currenteffect;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -514:
                    IsUserIgnoringQM32Errors();
                    message = message + "Showtime scene out of range." + newLine;
                    message = message + "(Scene number higher than allowed.)" + newLine;
                    message = message + "Current value of variable 'currentscene':" + currentscene;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -515:
                    IsUserIgnoringQM32Errors();
                    message = message + "Showtime module out of range." + newLine;
                    message = message + "(Module number higher than allowed.)" + newLine;
                    message = message + "Current value of variable 'currentMSCN':" + currentMSCN;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -516:
                    IsUserIgnoringQM32Errors();
                    message = message + "Showtime show out of range." + newLine;
                    message = message + "(Show number higher than allowed.)" + newLine;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -519:
                    IsUserIgnoringQM32Errors();
                    message = message + "Showtime tried to reference a non-existent structure " + newLine;
                    message = message + "(effect, scene, module or show)." + newLine;
                    message = message + "If this recurs often, please report it to Pangolin." + newLine;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                // These codes are silent. Only these five are covered, so -534 through -538 still
                // reach the default case and its dialogs.
                case -530:
                case -531:
                case -532:
                case -533:
                case -539:
                    return;
                // -540 and -549 show a dialog only and offer no exit.
                case -540:
                    IsUserIgnoringQM32Errors();
                    message = message + "Effect being used by one or more timeline events, " + newLine;
                    message = message + "so it cannot be deleted." + newLine;
                    message = message + "Cut or discard those timeline events, and try again." + newLine;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -549:
                    IsUserIgnoringQM32Errors();
                    message = message + "This structure (effect, scene, module or show) is being used by Showtime. " + newLine;
                    message = message + "It cannot be deleted." + newLine;
                    message = message + "Cut or discard any structures which use or reference this, and try again." + newLine;
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Error in Showtime system", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                // The memory errors -601 and -602 use the Hand (error) icon and return after one
                // OK, so the user is never offered an exit for them.
                case -601:
                    message = message + "Out of PC/Windows memory." + newLine;
                    message += "Save your work immediately to avoid loss.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Windows 'Out of memory' error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                case -602:
                    message = message + "No memory to open a window." + newLine;
                    message += "Save your work immediately to avoid loss.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Windows 'Out of memory' error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                // These two show fixed short strings and ignore the message built above, so the
                // status number does not appear in their dialogs.
                case -702:
                    IsUserIgnoringQM32Errors();
                    System.Windows.Forms.MessageBox.Show("memory error", "CheckStatus: QM 'Out of memory' error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                case -703:
                    IsUserIgnoringQM32Errors();
                    System.Windows.Forms.MessageBox.Show("memory", "CheckStatus: File too large error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                case -801:
                    IsUserIgnoringQM32Errors();
                    message = message + "LD library command not available." + newLine;
                    message += "You may be using an older LD2000.DLL library. ";
                    message += "Check with Pangolin if necessary to find out the latest library commands.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: LD library error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                case -901:
                    IsUserIgnoringQM32Errors();
                    message += "Communication error with QM2000: Long timeout. ";
                    message += "May be a software error, or file being loaded/saved may be bad.";
                    System.Windows.Forms.MessageBox.Show(message, "CheckStatus: Timeout error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                // For -1001 to -1003 the order is: OK dialog, exit prompt, beep prompt, then
                // SetWorkingScanners(0). If the user chooses Yes to exit, the process ends inside
                // DoYouWantToExit and the later steps never run. Passing 0 sets none of the
                // scanner bits 1, 2, 4 and 8.
                case -1001:
                    message += "No QM board installed (or possible address conflict ";
                    message += "with other boards). ";
                    title = "CheckStatus: QM Not Present";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    SetWorkingScanners(0);
                    return;
                case -1002:
                    message += "There may be an address conflict with another board ";
                    message += "(or the QM may not be installed). ";
                    title = "CheckStatus: QM Address Conflict";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    SetWorkingScanners(0);
                    return;
                case -1003:
                    message += "QM2000 initialization problem detected. ";
                    title = "CheckStatus:QM Address Conflict";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    SetWorkingScanners(0);
                    return;
                // Positive codes 1 to 8 follow the same dialog, exit and beep sequence as -1001 to
                // -1003, but they leave the working scanners as they are.
                case 1:
                    IsUserIgnoringQM32Errors();
                    message += "Invalid command sent to QM. Possible QM hardware trouble.";
                    title = "CheckStatus: Null Command Error";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
                case 2:
                    IsUserIgnoringQM32Errors();
                    message += "Bad command reported. Could be QM hardware trouble, or that the files ";
                    message += "LD2000.DLL and LD2000.QMS are mismatched (from different releases).";
                    title = "CheckStatus: Bad Command Error";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
                case 3:
                    IsUserIgnoringQM32Errors();
                    message += "Error when autoloading QM startup code.";
                    title = "CheckStatus: Bad Download Error";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
                case 4:
                    IsUserIgnoringQM32Errors();
                    message += "Checksum error reported after downloading QM startup code.";
                    title = "CheckStatus: Bad Checksum Error";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
                case 5:
                    IsUserIgnoringQM32Errors();
                    message += "QM expected different number of command arguments. ";
                    message += "Could be that the files LD2000.DLL and LD2000.QMS are mismatched (from different releases).";
                    title = "CheckStatus: Insufficient Operand Error";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
                case 6:
                    IsUserIgnoringQM32Errors();
                    message += "RAM code on QM2000 has failed a memory check. ";
                    message += "Check that chips are secure and that board is properly inserted.";
                    title = "CheckStatus: DRAM Test Failed.";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
                case 7:
                    IsUserIgnoringQM32Errors();
                    message += "ROM code on QM2000 has failed a check. ";
                    message += "Check that chips are secure and that board is properly inserted.";
                    title = "CheckStatus: ROM Test Failed.";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
                case 8:
                    IsUserIgnoringQM32Errors();
                    message += "QM operating software violation (divide by zero, etc.). ";
                    message += "Please try to duplicate, then report this to Pangolin.";
                    title = "CheckStatus: Guru Meditation Error.";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
                // Any code not matched above ends here. For example, -3 and -517 produce the
                // unknown-error dialog, then the exit prompt, then the beep prompt.
                default:
                    message += "Unknown type of error in LD/CheckStatus. Please report error number to Pangolin.";
                    title = "CheckStatus: Unknown Error Number";
                    System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    DoYouWantToExit();
                    DoYouWantToTurnOffBeeps();
                    return;
            }
        }

        /// <summary>
        /// Asks the user whether to quit. Yes calls Environment.Exit(0), which ends the process
        /// with exit code 0 and runs no more of the caller's code. No simply returns.
        /// </summary>
        public static void DoYouWantToExit()
        {
            // message starts as null, and C# concatenation treats null as an empty string, so the
            // first += yields just the first fragment.
            string message = null;
            message += "You can exit the program";
            message += " if you wish. Select 'Yes' to exit, ";
            message += "'No' to continue. \r\n";
            message += "Exit program?";
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(message, "Exit?", System.Windows.Forms.MessageBoxButtons.YesNo);
            // OpenLDCommWindow is called after the dialog closes, whichever button was chosen, and
            // before the answer is acted on.
            OpenLDCommWindow();
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Asks whether to keep error beeps and messages. Only No changes anything: it sets the
        /// flag to 0 and sends it to the library. Yes leaves both the field and the library setting
        /// as they were.
        /// </summary>
        public static void DoYouWantToTurnOffBeeps()
        {
            string message = "Because of this problem, error beeps and messages will appear ";
            message += "each time the QM is accessed. \r\n";
            message += "Do you want to hear the beeps and see the messages?";
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(message, "Beeps?", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.No)
            {
                // The field is set before the call so that QM32beepflag and the value last sent to
                // QM32BeepOnError stay equal.
                QM32beepflag = 0;
                QM32BeepOnError(QM32beepflag);
            }
        }

        public static void IsUserIgnoringQM32Errors()
        {
        }

        /// <summary>
        /// The refs are only read, and their values are forwarded by value, so sourcefr and destfr
        /// are never changed. A zeroed local fills the activearray slot and is dropped on return.
        /// </summary>
        public static void CopyFrame(ref int sourcefr, ref int destfr)
        {
            int activearray = 0;
            CopyFrameActive(sourcefr, destfr, ref activearray);
        }

        /// <summary>
        /// Supplies a local zero as activearray and discards whatever the library leaves in it.
        /// </summary>
        public static void FrameToUndo()
        {
            int activearray = 0;
            FrameToUndoActive(ref activearray);
        }

        /// <summary>
        /// Passes -1 as StructureTypes. Status here is this method's own parameter, which hides the
        /// static field, so the result reaches CheckStatus only if the caller passed
        /// LDCMDS32.Status as that argument.
        /// </summary>
        public static void LoadShow(ref string LoadFileName, ref int Status)
        {
            LoadShowStructures(LoadFileName, -1, ref Status);
        }

        /// <summary>
        /// MovePoints, ResizePoints and RotatePoints forward every argument unchanged and add a
        /// local zero activearray. None of them reports a status.
        /// </summary>
        public static void MovePoints(int frompt, int topt, int Xmove, int Ymove, int Zmove, int mask)
        {
            int activearray = 0;
            MovePointsActive(frompt, topt, Xmove, Ymove, Zmove, mask, ref activearray);
        }

        public static void ResizePoints(int frompt, int topt, float XresizePct, float YresizePct, float ZresizePct, int XresizeCtr, int YresizeCtr, int ZresizeCtr, int mask)
        {
            int activearray = 0;
            ResizePointsActive(frompt, topt, XresizePct, YresizePct, ZresizePct, XresizeCtr, YresizeCtr, ZresizeCtr, mask, ref activearray);
        }

        public static void RotatePoints(int frompt, int topt, float XrotatePct, float YrotatePct, float ZrotatePct, int XrotateCtr, int YrotateCtr, int ZrotateCtr, int mask)
        {
            int activearray = 0;
            RotatePointsActive(frompt, topt, XrotatePct, YrotatePct, ZrotatePct, XrotateCtr, YrotateCtr, ZrotateCtr, mask, ref activearray);
        }

        /// <summary>
        /// The float is truncated toward zero, so 2.9 sleeps for 2 ms and 0.5 does not wait at all.
        /// A value of -1.0 becomes -1, which Thread.Sleep treats as an infinite wait. Any other
        /// value at or below -2.0 makes Sleep throw ArgumentOutOfRangeException.
        /// </summary>
        public static void Delay(ref float DelayTime)
        {
            System.Threading.Thread.Sleep((int)DelayTime);
        }

        /// <summary>
        /// Supplies a local zero activearray, like FrameToUndo, and discards it after the call.
        /// </summary>
        public static void UndoToFrame()
        {
            int activearray = 0;
            UndoToFrameActive(ref activearray);
        }

        public static void WaitNRefresh(ref int Refresh)
        {
        }

        /// <summary>
        /// The argument is in tenths of a second, so 5 sleeps 500 ms. The multiplication is
        /// unchecked, so Tenths above 21474836 overflows int. Negative results other than -1 make
        /// Thread.Sleep throw.
        /// </summary>
        public static void WaitNTenths(ref int Tenths)
        {
            System.Threading.Thread.Sleep(Tenths * 100);
        }

        /// <summary>
        /// This array has 6001 elements, indexed 0 to 6000, and each lpt starts with every field 0.
        /// Because lpt is blittable, a ref to LDpt[0] hands the native side the address of the
        /// first element of one contiguous block.
        /// </summary>
        public static lpt[] LDpt = new lpt[6001];
        /// <summary>
        /// This array has 31 zones, indexed 0 to 30. Each element starts with its four array fields
        /// null, and calling PZArray[i].Initialize() fills that element in place.
        /// </summary>
        public static ProjectionZone[] PZArray = new ProjectionZone[31];

        /// <summary>
        /// Unmanaged image of one projection zone, read and written whole by ReadProjectionZone and
        /// WriteProjectionZone. The fields are laid out in order on 4-byte packing, so each one
        /// lands at the byte offset its comment gives, and the struct is fixed at 21400 bytes. The
        /// last array starts at 17304 and holds 4096 bytes, so 17304 + 4096 = 21400 ends exactly
        /// at Size. Moving or resizing a field shifts everything the library reads after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 21400)]
        public struct ProjectionZone
        {               // ProjectionZone
            // Offset Hex OffsetDec Size (bytes) Description-----------------------------------------------------
            // 00 0 4 Scanner - Scanner (output channel pair) number used for this Projection Zone
            // 04 4 4 XSize - X size (horizontal maximum coordinate)
            // 08 8 4 YSize - Y size (vertical maximum coordinate)
            // 0C 12 4 XPosition - X position (displacement added to X coordinates before sending to projector)
            // 10 16 4 YPosition - Y position (displacement added to Y coordinates before sending to projector)
            // 14 20 4 ZRotation - Clockwise (negative = counterclockwise) rotation around the center of the display
            public int Scanner;
            /// <summary>
            /// Every int here lands on a multiple of 4 and the short array starts at 404, so Pack =
            /// 4 adds no padding. The byte offsets in these comments hold as written.
            /// </summary>
            public int XSize;
            public int YSize;
            public int XPosition;
            public int YPosition;
            public int ZRotation;
            // 18 24 4 XLinearity - X vs. X linearity (axis curvature) correction
            // 1C 28 4 YLinearity - Y vs. Y linearity (axis curvature) correction
            // 20 32 4 XKeystone - Y vs. X keystone (positive = left vertical wide) correction
            // 24 36 4 YKeystone - X vs. Y keystone (positive = top horizontal wide) correction
            // 28 40 4 XPincussion - X vs.Y Pincussion (positive = concave out towards middle) correction
            // 2C 44 4 YPincussion - Y vs.X Pincussion (positive = concave out towards middle) correction
            // 30 48 4 XPincussionOffset - Pin/cush center offset on laser x-axis from calibration square's center
            // 34 52 4 YPincussionOffset - Pin/cush center offset on laser y-axis from calibration square's center
            // 38 56 4 XBow - positive value = 90-degree ellipse, negative = concave butterfly shape
            // 3C 60 4 YBow - positive value = 90-degree ellipse, negative = concave diamond shape
            // 40 64 4 XBowOffset - offset of bow center from center of calibration square (pixels, laser x-axis)
            // 44 68 4 YBowOffset - offset of bow center from center of calibration square (pixels, laser x-axis)
            // 48 72 4 XShear - Amount of diagonal shift of X laser coordinates based on Y laser coordinate
            // 4C 76 4 YShear - Amount of diagonal shift of Y laser coordinates based on X laser coordinate
            // 50 80 4 XSymmetry - 0 is no effect, +-100 is gradual symmetry correction on laser X axis
            // 54 84 4 YSymmetry - 0 is no effect, +-100 is gradual symmetry correction on laser Y axis
            // 58 88 4 XSymmetryOffset - offset of symmetry center from center of calibration square (pixels, laser x-axis)
            // 5C 92 4 YSymmetryOffset - offset of symmetry center from center of calibration square (pixels, laser x-axis)
            // 60 96 4 NoMinimumPoints - 0 = Use minimum 30 points-per-frame (forced opt-blanking)
            // non-zero = minimum 1 point allowed
            // 64 100 4 AllowManipulationsFlag - tell LD_DLL to remap point for geometric corrections (default).
            // 0 = Allow this zone to be manipulated by perimeter points; if 1, set iCanManipulate
            // in the ProjectionZones[] array to this Projection Zone's array element & vice versa
            // 68 104 4 AllowMasterResizeFlag - If 1 then LD sets masterBeamRedraw=1 anytime a zone gets changed;
            // if 0, zone setting changes are only visible when laser or 3D window checks for zone changes
            // 6C 108 4 UseGeometricCorrectionData-If 1, this zone is using the four arrays below as a
            // complete grid-based description of the shape that the projector is going to have to draw.
            // 70 112 4 PreviewWindowXSize-Default 2048; may be persistent window size (XSize roughly around 2048)
            // 74 116 4 PreviewWindowYSize-Default 2048; may be persistent window size (YSize roughly around 2048)
            // 78 120 4 PreviewWindowXPosition - Default 0; may be persistent window horiz. position
            // 7C 124 4 PreviewWindowYPosition - Default 0; may be persistent window vertical position
            // 80 128 4 PreviewWindowXProjectorPosition
            // 84 132 4 PreviewWindowYProjectorPosition
            // 88 136 4 PreviewWindowMirrorXOutput
            // 08C 140 4 PreviewWindowMirrorXPosition - from zero (which is laser window left) to 2048 (which is laser window right).
            // 090 144 4 PreviewWindowShowAsBeamsFlag
            public int XLinearity;
            public int YLinearity;
            public int XKeystone;
            public int YKeystone;
            public int XPincussion;
            public int YPincussion;
            public int XPincussionOffset;
            public int YPincussionOffset;
            public int XBow;
            public int YBow;
            public int XBowOffset;
            public int YBowOffset;
            public int XShear;
            public int YShear;
            public int XSymmetry;
            public int YSymmetry;
            public int XSymmetryOffset;
            public int YSymmetryOffset;
            public int NoMinimumPoints;
            public int AllowManipulationsFlag;
            public int AllowMasterResizeFlag;
            public int UseGeometricCorrectionData;
            public int PreviewWindowXSize;
            public int PreviewWindowYSize;
            public int PreviewWindowXPosition;
            public int PreviewWindowYPosition;
            public int PreviewWindowXProjectorPosition;
            public int PreviewWindowYProjectorPosition;
            public int PreviewWindowMirrorXOutput;
            public int PreviewWindowMirrorXPosition;
            public int PreviewWindowShowAsBeamsFlag;
            // 094 148 4 ScannerOptimizer - 0=OFF, non-zero=value of ScannerOptimizeThreshold+1
            // 098 152 4 UseProtectionData - 0=OFF (don't use protection data) non-zero=use protection data
            // 09C 156 4 PreviewWindowBeamDiameter
            // 0A0 160 4 PreviewTextureScrollSpeed
            // 0A4 164 4 PreviewTextureIntensity
            // 0A8 168 4 PreviewGauzeSizeX100 (actual size times 100)
            // 0AC 172 4 PreviewFogFrontBrightness(0-255)
            // 0B0 176 4 PreviewFogRearBrightness(0-255)
            public int ScannerOptimizer;
            public int UseProtectionData;
            public int PreviewWindowBeamDiameter;
            public int PreviewTextureScrollSpeed;
            public int PreviewTextureIntensity;
            public int PreviewGauzeSizeX100;
            public int PreviewFogFrontBrightness;
            public int PreviewFogRearBrightness;
            // 0B4 180 24-Array: Name1(24) - Null-terminated characters (24 byte array)
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 24)]
            public byte[] Name1;
            // 0CC 204 4 DMXShutterChannel - DMX Channel used for external shutter control (if any; 0=none)
            public int DMXShutterChannel;
            // 0D0 208 196 Reserved196 - reserved space to prevent upward compatibility problem
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 196)]
            public byte[] Reserved196;

            // 194 404 8450   GeometricCorrectionData(8450) - Projection zone geometric correction (8450 2-byte array coordinates)
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8450, ArraySubType=System.Runtime.InteropServices.UnmanagedType.I2)]
            public short[] GeometricCorrectionData;

            // 4398 17304 4096 ProtectionZoneData(4096) - Frame Protection Zone data (4096 1-byte values or coordinates)
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4096)]
            public byte[] ProtectionZoneData;
            // 5398 21400 (fence post)

            public void Initialize()
            {
                // These lengths match each SizeConst exactly: 24 and 196 bytes, 8450 shorts (16900
                // bytes) and 4096 bytes. The 45 ints before Name1 take 180 bytes, and 180 + 24 + 4
                // + 196 = 404, where the short array starts. Calling Initialize again replaces all
                // four arrays with zeroed ones. Calling it on a copy, such as a foreach variable,
                // leaves the original unchanged.
                Name1 = new byte[24];
                Reserved196 = new byte[196];
                GeometricCorrectionData = new short[8450];
                ProtectionZoneData = new byte[4096];
            }
        }

        /// <summary>
        /// This struct has no layout attribute, so it uses the C# default of sequential layout. Its
        /// twelve ints occupy 48 bytes in declaration order, and the native side reads and writes
        /// it in that order.
        /// </summary>
        public struct creg     // Color Register
        {
            public int colornumber;      // Color slot index number (0-63)
            public int screenRed;        // CRT Display Line's Red Value (0-255)
            public int screenGreen;      // CRT Display Line's Green Value (0-255)
            public int screenBlue;       // CRT Display Line's Blue Value (0-255)
            public int colorch1;         // 6 DMX channels (hardware and software)
            public int colorch2;
            public int colorch3;
            public int colorch4;
            public int colorch5;
            public int colorch6;
            public int intensity;
            public int Shutter;		// shutter value; beambrush also
        };

        /// <summary>
        /// Sequential by default, this is four ints followed by a 24-character inline string. With
        /// the default ANSI character set that makes 16 + 24 = 40 bytes. ReadFrameStruct fills it
        /// by frame number, while ReadFrame and WriteFrame pair it with an lpt.
        /// </summary>
        public struct lfr
        {
            public int VOflag;
            public int scanratemultiplier;
            public int abstractflag;
            /// <summary>
            /// This count is separate from the static ptsinframe field, which ReadNumPoints fills.
            /// </summary>
            public int ptsinframe;
            /// <summary>
            /// ByValTStr reserves room for a terminating null, so at most 23 characters survive
            /// marshaling and longer text is cut off. A null framenote marshals as an empty buffer.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 24)] public string framenote;
        }

        /// <summary>
        /// lpt holds only ints, so it is blittable and has the same layout in managed and native
        /// memory. Reordering or retyping a field changes what the library reads at each offset.
        /// </summary>
        public struct lpt   // Laser Data for 1 point
        {
            public int X;    // (4 bytes) X position of point
            public int Y;    // (4 bytes) Y position of point
            public int Z;    // (4 bytes) Z position of point
            public int bb;   // (4 bytes) Optical off/on (or beambrush for OSBs)
            public int rgb_Renamed; // (4 bytes) Red Green Blue values at point + MSB for off/on
            public int x3D;  // (4 bytes) X position in real computer screen pixels
            public int y3D;  // (4 bytes) Y position in real computer screen pixels
            public int grp;  // (4 bytes) empty/not empty
            public int VOtype; // (4 bytes) Pen up / pen down
        } // 36 bytes
    }
}
