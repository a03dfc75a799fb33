/*
 * Gives each query name its own int, grouped in bands: API 1 to 9, board 10 to 19, driver 20 to
 * 22, firmware 23 to 25, analog input 100 to 157, analog output 200 to 206, counter 300 to 302,
 * digital 400 to 407, DSR 450 and 451, interrupt 500 to 504, network 600 and 601, serial 700 to
 * 722. The fields are listed by name, not by value, so finding an unused value means checking
 * every band.
 */
namespace EDRE
{
    public class QUERY
    {
        /// <summary>
        /// From ADNUMRANGES 0x90 = 144 on, each count query is followed by its list query one
        /// higher: ADRANGES 145, ADNUMMODES 146 and ADMODES 147, and so on to ADNUMGATES 156 and
        /// ADGATE 157.
        /// </summary>
        public static int ADAMBCHAN = 0x8d;
        public static int ADBURST = 0x70;
        public static int ADBUSY = 0x67;
        public static int ADBUFFALLOC = 0x6c;
        public static int ADBUFFOVER = 0x6b;
        public static int ADBUFFSIZE = 0x6a;
        public static int ADCLRBUF = 0x73;
        public static int ADEXTCLK = 110;
        public static int ADEXTTRIG = 0x6f;
        public static int ADFIFOOVER = 0x69;
        public static int ADFIFOSIZE = 0x68;
        public static int ADCLK = 0x9b;
        public static int ADGAINS = 0x95;
        public static int ADGATE = 0x9d;
        public static int ADIRQLEVEL = 0x8e;
        public static int ADMAXFREQ = 0x66;
        public static int ADMODES = 0x93;
        public static int ADNUMCHAN = 100;
        public static int ADNUMCLK = 0x9a;
        public static int ADNUMGAINS = 0x94;
        public static int ADNUMGATES = 0x9c;
        public static int ADNUMMA = 130;
        public static int ADNUMMODES = 0x92;
        public static int ADNUMRANGES = 0x90;
        public static int ADNUMSH = 0x65;
        public static int ADNUMTMP = 140;
        public static int ADNUMTRIG = 150;
        public static int ADNUMTRIGMODE = 0x98;
        public static int ADRANGE = 0x71;
        public static int ADRANGES = 0x91;
        public static int ADRELGETDATA = 0x8f;
        public static int ADSETCLKSRC = 0x72;
        public static int ADTRIG = 0x97;
        public static int ADTRIGMODE = 0x99;
        public static int ADUNREAD = 0x6d;
        /// <summary>
        /// The API codes are 1 to 5 and 9; 6 to 8 have no name here.
        /// </summary>
        public static int APIBUILD = 3;
        public static int APILOADDEV = 9;
        public static int APIMAJOR = 1;
        public static int APIMINOR = 2;
        public static int APINUMDEV = 5;
        public static int APIOS = 4;
        /// <summary>
        /// BRDTYPE 10 through BRDINDEX 0x13 = 19 fill the board band without a gap.
        /// </summary>
        public static int BRDBASEADDR = 0x12;
        public static int BRDBUSTYPE = 0x10;
        public static int BRDDAY = 14;
        public static int BRDDRVTYPE = 0x11;
        public static int BRDINDEX = 0x13;
        public static int BRDMONTH = 13;
        public static int BRDREV = 11;
        public static int BRDSERIALNO = 15;
        public static int BRDTYPE = 10;
        public static int BRDYEAR = 12;
        public static int CTBUSY = 0x12d;
        public static int CTLATCHALL = 0x12e;
        /// <summary>
        /// CTNUM 300, like ADNUMCHAN 100, DANUMCHAN 200, DIONUMPORT 400 and INTNUMSRC 500, opens
        /// its band on a round hundred.
        /// </summary>
        public static int CTNUM = 300;
        public static int DABUSY = 0xca;
        public static int DABUFSPACE = 0xcd;
        public static int DABUFSZ = 0xcc;
        public static int DABUFUNDER = 0xce;
        public static int DAFIFOSZ = 0xcb;
        public static int DAMAXFREQ = 0xc9;
        public static int DANUMCHAN = 200;
        public static int DIOCFG = 0x197;
        public static int DIONUMPORT = 400;
        public static int DIOOPTO = 0x193;
        public static int DIOOPTOFF = 0x194;
        public static int DIOOPTOFFP = 0x195;
        public static int DIOPORTWIDTH = 0x192;
        public static int DIOQRYPORT = 0x191;
        public static int DIOFFRES = 0x196;
        public static int DRVBUILD = 0x16;
        public static int DRVMAJOR = 20;
        public static int DRVMINOR = 0x15;
        public static int DSRPSU = 450;
        public static int DSRPSUERR = 0x1c3;
        public static int FRMBUILD = 0x19;
        public static int FRMMAJOR = 0x17;
        public static int FRMMINOR = 0x18;
        public static int INTBUSCONNECT = 0x1f6;
        public static int INTISAVAILABLE = 0x1f7;
        public static int INTNUMSRC = 500;
        public static int INTNUMTRIG = 0x1f8;
        public static int INTSTATUS = 0x1f5;
        public static int NETDISCON = 0x259;
        public static int NETIPADDRESS = 600;
        /// <summary>
        /// The serial codes step by tens inside their band: SRLGETBAUD and SRLSETBAUD at 700 and
        /// 701, SRLGETSEND, SRLGETRECV and SRLGETERRS at 710 to 712, and the SRL22 codes at 720 to
        /// 722.
        /// </summary>
        public static int SRL22MODE = 0x2d1;
        public static int SRL22SYNC = 0x2d2;
        public static int SRL22WRITE = 720;
        public static int SRLGETBAUD = 700;
        public static int SRLGETERRS = 0x2c8;
        public static int SRLGETRECV = 0x2c7;
        public static int SRLGETSEND = 710;
        public static int SRLSETBAUD = 0x2bd;
    }
}
