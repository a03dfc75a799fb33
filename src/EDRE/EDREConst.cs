/*
 * Declares the driver's numeric codes as public static int fields grouped into classes: board
 * model codes and bus types, settings for converters, counters and digital ports, and status
 * codes. The values are plain integers, so nothing stops a code from one group being passed where
 * another is expected, and several names share a value. Board codes fall into bands by bus: PCI 1
 * to 89, PC/104 90 to 99, ISA 100 to 109, PCDEMO 150, PC/104-Plus 160 to 172, PCI 8xx 201 to 231,
 * serial above 0x1000 and USB above 0x2000.
 */
namespace EDRE
{
    public class BOARDTYPE
    {
        public static int AD_104_NumOfDev = 4;
        public static int AD_ISA_NumOfDev = 10;
        public static int AD_PCI_NumOfDev = 4;
        public static int DA_104_NumOfDev = 4;
        public static int DA_ISA_NumOfDev = 10;
        public static int DA_PCI_NumOfDev = 4;
        public static int DIO_104_NumOfDev = 10;
        public static int DIO_ISA_NumOfDev = 10;
        public static int DIO_PCI_NumOfDev = 4;
        /// <summary>
        /// 233 is one more than PCBOARD_ERR (232), which sits right after the highest board code,
        /// PCI8192C at 231, so every non-serial, non-USB code lies below this count.
        /// </summary>
        public static int EDRE_NumOfBoards = 0xe9;
        /// <summary>
        /// 0x31 is 49: serial codes run from 0x1001 to 0x1030, offsets 1 to 48 above
        /// EDRE_SRL_DEVOFFSET, so 49 slots cover offsets 0 to 48; the USB count below works the
        /// same way.
        /// </summary>
        public static int EDRE_NumOfSerialDevices = 0x31;
        public static int EDRE_NumOfUSBDevices = 0x31;
        /// <summary>
        /// Each USB model code is its serial twin plus 0x1000, e.g. SRL24A 0x1001 and USB24A
        /// 0x2001, so subtracting the matching offset gives both the same number, 1; SRL22A is the
        /// only serial code without a USB twin.
        /// </summary>
        public static int EDRE_SRL_DEVOFFSET = 0x1000;
        public static int EDRE_USB_DEVOFFSET = 0x2000;
        /// <summary>
        /// These ISA offsets (100 to 700) are a separate set from the ISA board codes 100 to 109;
        /// ISA_PCDEMO_OFFSET 100 equals the PC36C code and ISA_PC14B_OFFSET 200 equals
        /// PCI800_Offset, so a bare value doesn't tell which name was meant.
        /// </summary>
        public static int ISA_PC10430FG_OFFSET = 600;
        public static int ISA_PC10472A_OFFSET = 700;
        public static int ISA_PC14B_OFFSET = 200;
        public static int ISA_PC192A_OFFSET = 400;
        public static int ISA_PC36C_OFFSET = 300;
        public static int ISA_PC40_OFFSET = 460;
        public static int ISA_PC58_OFFSET = 480;
        public static int ISA_PC60_OFFSET = 420;
        public static int ISA_PC61_OFFSET = 440;
        public static int ISA_PC73C_OFFSET = 500;
        public static int ISA_PCDEMO_OFFSET = 100;
        /// <summary>
        /// The three serial-number offsets are powers of ten: ISA 100,000,000, PC/104 10,000,000
        /// and PCI 1,000,000,000, the last still within the int limit of 2,147,483,647.
        /// </summary>
        public static int ISA_SN_OFFSET = 0x5f5e100;
        public static int NOBOARD = 0;
        /// <summary>
        /// The PC/104 codes take 90 to 94 and 99.
        /// </summary>
        public static int PC104_30F = 0x5c;
        public static int PC104_30FA = 0x5d;
        public static int PC104_30G = 90;
        public static int PC104_30GA = 0x5b;
        public static int PC104_30H = 0x63;
        public static int PC104_72A = 0x5e;
        public static int PC104_SN_OFFSET = 0x989680;
        /// <summary>
        /// The PC/104-Plus codes start at PC104PLUS_OFFSET: PC104P69 equals it at 160, and P25, P26
        /// and P30 follow at 170 to 172.
        /// </summary>
        public static int PC104P25 = 170;
        public static int PC104P26 = 0xab;
        public static int PC104P30 = 0xac;
        public static int PC104P69 = 160;
        public static int PC104PLUS_OFFSET = 160;
        /// <summary>
        /// The ISA models fill 100 to 109 in a different order from this list, e.g. PC36C 100,
        /// PC14B 101, PC73C 109.
        /// </summary>
        public static int PC14B = 0x65;
        public static int PC166 = 0x68;
        public static int PC192A = 0x67;
        public static int PC36C = 100;
        public static int PC40 = 0x6b;
        public static int PC58 = 0x6c;
        public static int PC60 = 0x6a;
        public static int PC61 = 0x69;
        public static int PC62C = 0x66;
        public static int PC73C = 0x6d;
        public static int PCBOARD_ERR = 0xe8;
        public static int PCDEMO = 150;
        public static int PCI14B = 60;
        public static int PCI14C = 0x3d;
        public static int PCI36C = 1;
        public static int PCI36C_ADV = 2;
        public static int PCI26 = 0x24;
        public static int PCI30F = 0x1c;
        public static int PCI30F32 = 30;
        public static int PCI30FA = 0x1d;
        public static int PCI30FA32 = 0x1f;
        public static int PCI30FAS16 = 0x23;
        public static int PCI30FAS4 = 0x22;
        public static int PCI30FS16 = 0x21;
        public static int PCI30FS4 = 0x20;
        public static int PCI30G = 20;
        public static int PCI30G32 = 0x16;
        public static int PCI30GA = 0x15;
        public static int PCI30GA32 = 0x17;
        public static int PCI30GAS16 = 0x1b;
        public static int PCI30GAS4 = 0x1a;
        public static int PCI30GS16 = 0x19;
        public static int PCI30GS4 = 0x18;
        public static int PCI62C16 = 5;
        public static int PCI62C32 = 6;
        public static int PCI62C48 = 7;
        public static int PCI63C16 = 3;
        public static int PCI63C32 = 4;
        public static int PCI70316 = 80;
        public static int PCI70316A = 0x51;
        public static int PCI70332 = 0x58;
        public static int PCI70332A = 0x59;
        public static int PCI70364 = 0x53;
        public static int PCI70364A = 0x52;
        public static int PCI703S16 = 0x56;
        public static int PCI703S16A = 0x57;
        public static int PCI703S8 = 0x54;
        public static int PCI703S8A = 0x55;
        public static int PCI725 = 50;
        public static int PCI726 = 0x33;
        public static int PCI730 = 0x34;
        public static int PCI762_16 = 0x3e;
        public static int PCI762_32 = 0x3f;
        public static int PCI762_48 = 0x40;
        public static int PCI763_16 = 0x41;
        public static int PCI763_32 = 0x42;
        public static int PCI766A16 = 0x47;
        public static int PCI766A24 = 0x48;
        public static int PCI766A8 = 70;
        public static int PCI769 = 0x43;
        public static int PCI773R16 = 11;
        public static int PCI773T16 = 10;
        /// <summary>
        /// The 8xx codes sit just above this 200; in each pair the A model takes the first value
        /// and the C model the next, e.g. PCI836A 201 and PCI836C 202, PCI8192A 230 and PCI8192C
        /// 231.
        /// </summary>
        public static int PCI800_Offset = 200;
        public static int PCI836A = 0xc9;
        public static int PCI836C = 0xca;
        public static int PCI848A = 210;
        public static int PCI848C = 0xd3;
        public static int PCI896A = 220;
        public static int PCI896C = 0xdd;
        public static int PCI8192A = 230;
        public static int PCI8192C = 0xe7;
        public static int PCI_SN_OFFSET = 0x3b9aca00;
        public static int SRL120A = 0x1009;
        public static int SRL120C = 0x100a;
        public static int SRL22A = 0x1018;
        public static int SRL24A = 0x1001;
        public static int SRL24C = 0x1002;
        public static int SRL26 = 0x1013;
        public static int SRL27 = 0x1014;
        public static int SRL30 = 0x1015;
        public static int SRL48A = 0x1003;
        public static int SRL48C = 0x1004;
        public static int SRL62A = 0x100b;
        public static int SRL62C = 0x100c;
        public static int SRL63A = 0x100d;
        public static int SRL63C = 0x100e;
        public static int SRL66A = 0x1016;
        public static int SRL66C = 0x1017;
        public static int SRL72A = 0x1005;
        public static int SRL72C = 0x1006;
        public static int SRL73R16 = 0x1024;
        public static int SRL73R32 = 0x1025;
        public static int SRL73R8 = 0x1023;
        public static int SRL73T16 = 0x1021;
        public static int SRL73T32 = 0x1022;
        public static int SRL73T8 = 0x1020;
        public static int SRL96A = 0x1007;
        public static int SRL96C = 0x1008;
        public static int SRLRUGDAQ = 0x1030;
        public static int USB120A = 0x2009;
        public static int USB120C = 0x200a;
        public static int USB24A = 0x2001;
        public static int USB24C = 0x2002;
        public static int USB26 = 0x2013;
        public static int USB27 = 0x2014;
        public static int USB30 = 0x2015;
        public static int USB48A = 0x2003;
        public static int USB48C = 0x2004;
        public static int USB62A = 0x200b;
        public static int USB62C = 0x200c;
        public static int USB63A = 0x200d;
        public static int USB63C = 0x200e;
        public static int USB66A = 0x2016;
        public static int USB66C = 0x2017;
        public static int USB72A = 0x2005;
        public static int USB72C = 0x2006;
        public static int USB73R16 = 0x2024;
        public static int USB73R32 = 0x2025;
        public static int USB73R8 = 0x2023;
        public static int USB73T16 = 0x2021;
        public static int USB73T32 = 0x2022;
        public static int USB73T8 = 0x2020;
        public static int USB96A = 0x2007;
        public static int USB96C = 0x2008;
        public static int USBRUGDAQ = 0x2030;

        /// <summary>
        /// Values are given explicitly, so the declaration order doesn't matter; PC_BUS_NONE 0
        /// shares its value with NOBOARD, and DEVICE_SPEC.bustype holds one of these.
        /// </summary>
        public enum BUS_TYPE
        {
            PC_BUS_104 = 3,
            PC_BUS_ETH = 6,
            PC_BUS_ISA = 1,
            PC_BUS_NONE = 0,
            PC_BUS_PCI = 2,
            PC_BUS_SER = 5,
            PC_BUS_USB = 4,
            PC_BUS_WRL = 7
        }
    }

    /// <summary>
    /// Setting codes for streaming, clocks, triggers, gains, ranges and ports; names from different
    /// settings reuse the same small integers, so a value only has meaning within its own group.
    /// </summary>
    public class CONSTANT
    {
        public static int ADC_STREAM_MODE_APPEND = 1;
        public static int ADC_STREAM_MODE_NEW = 0;
        public static int ADC_STREAM_MODE_NUM = 2;
        public static int ADCSRC_EXTERNAL = 1;
        public static int ADCSRC_INTERNAL = 0;
        public static int AD_CLK_EXTERNAL = 1;
        public static int AD_CLK_INTERNAL = 0;
        public static int AD_CLK_UNDEFINED = 2;
        public static int AD_TRIG_EXTERNAL = 1;
        public static int AD_TRIG_INTERNAL = 0;
        /// <summary>
        /// AD_TRIG_POS and AD_TRIG_NEG are 0 and 1, while AD_TRIG_REF and AD_TRIG_RIS are both 2,
        /// so the value 2 alone can't be mapped back to one name.
        /// </summary>
        public static int AD_TRIG_NEG = 1;
        public static int AD_TRIG_POS = 0;
        public static int AD_TRIG_REF = 2;
        public static int AD_TRIG_FAL = 3;
        public static int AD_TRIG_RIS = 2;
        /// <summary>
        /// The four input codes act as two bits, 1 for bipolar and 2 for differential: UNI_SINGLE
        /// 0, BI_SINGLE 1, UNI_DIFF 2, BI_DIFF 3 = 1 + 2.
        /// </summary>
        public static int BI_DIFF = 3;
        public static int BI_SINGLE = 1;
        public static int BURST = 1;
        public static int CLKSRC_EXTERNAL = 2;
        public static int CLKSRC_EXTERNALGATE = 3;
        public static int CLKSRC_INTERNAL = 1;
        public static int CLKSRC_INTERNALGATE = 0;
        /// <summary>
        /// The clock-rate codes are not in frequency order (2 MHz 1, 8 MHz 2, 100 kHz 3, 20 MHz 4,
        /// 40 MHz 5), and the value 1 is also CT_CLK_EXT and CT_CLK_EX.
        /// </summary>
        public static int CT_CLK_100KHZ = 3;
        public static int CT_CLK_20MHZ = 4;
        public static int CT_CLK_2MHZ = 1;
        public static int CT_CLK_40MHZ = 5;
        public static int CT_CLK_8MHZ = 2;
        public static int CT_CLK_EXT = 1;
        public static int CT_CLK_EX = 1;
        public static int CT_CLK_INT = 0;
        public static int CT_GATE_DISABLE = 0;
        public static int CT_GATE_ENABLED = 1;
        public static int CT_GATE_EXTERNAL = 2;
        /// <summary>
        /// Each CT_MODE_n equals n.
        /// </summary>
        public static int CT_MODE_0 = 0;
        public static int CT_MODE_1 = 1;
        public static int CT_MODE_2 = 2;
        public static int CT_MODE_3 = 3;
        public static int CT_MODE_4 = 4;
        public static int CT_MODE_5 = 5;
        public static int DA_CLK_EXTERNAL = 6;
        public static int DA_CLK_INTERNAL1 = 1;
        public static int DA_CLK_INTERNAL2 = 2;
        public static int DA_CLK_INTERNAL3 = 3;
        public static int DA_CLK_INTERNAL4 = 4;
        public static int DA_CLK_NONE = 0;
        public static int DA_CLK_SOFT = 5;
        public static int DA_COMMAND_CLOCK = 5;
        public static int DA_COMMAND_CONT = 4;
        public static int DA_COMMAND_NULL = 0;
        public static int DA_COMMAND_PAUSE = 3;
        public static int DA_COMMAND_START = 1;
        public static int DA_COMMAND_STOP = 2;
        public static int DA_GATE_EXT = 1;
        public static int DA_GATE_SOFT = 0;
        /// <summary>
        /// These differ from PortConfigCodes below: 2 is DIOINOROUT here but CFGDIOINANDOUT there,
        /// and 3 is DIOINANDOUT here but CFGDIOAUTO there, so codes from the two sets can't be
        /// swapped.
        /// </summary>
        public static int DIOIN = 1;
        public static int DIOINANDOUT = 3;
        public static int DIOINOROUT = 2;
        public static int DIOOUT = 0;
        /// <summary>
        /// Gain codes are not ordered by factor: GAIN1 0, GAIN10 2, GAIN1000 3, GAIN2 4, GAIN5 5,
        /// GAIN20 6, GAIN50 7, so comparing codes doesn't compare gains, and no gain has the code
        /// 1.
        /// </summary>
        public static int GAIN1 = 0;
        public static int GAIN1000 = 3;
        public static int GAIN10 = 2;
        public static int GAIN2 = 4;
        public static int GAIN20 = 6;
        public static int GAIN5 = 5;
        public static int GAIN50 = 7;
        public static int GATESRC_EXTERNAL = 1;
        public static int GATESRC_INTERNAL = 0;
        public static int NORMAL = 0;
        /// <summary>
        /// Each range has a single-ended and a differential code with no one offset between them:
        /// RANGE5_5 0 to RANGEDIFF5_5 3 adds 3, as do 0_10 and 10_10, while 0_5 and 25_25 add 1 (6
        /// to 7, 8 to 9); RANGE0_20MA 10 has no differential twin.
        /// </summary>
        public static int RANGE0_10 = 1;
        public static int RANGE0_20MA = 10;
        public static int RANGE0_5 = 6;
        public static int RANGE10_10 = 2;
        public static int RANGE25_25 = 8;
        public static int RANGE5_5 = 0;
        public static int RANGEDIFF0_10 = 4;
        public static int RANGEDIFF0_5 = 7;
        public static int RANGEDIFF10_10 = 5;
        public static int RANGEDIFF25_25 = 9;
        public static int RANGEDIFF5_5 = 3;
        public static int TRIGSRC_ENABLED = 0;
        public static int TRIGSRC_EXTERNAL = 1;
        public static int TRIGSRC_LEVEL = 2;
        public static int UNI_DIFF = 2;
        public static int UNI_SINGLE = 0;

        /// <summary>
        /// The type of an input or event channel, stored in INPUT_CHANNEL.chan_type and
        /// EVENT.chan_type; the explicit values keep DIO 0, CT 1, ADC 2, DAC 3, TMP 4 whatever the
        /// order of the lines.
        /// </summary>
        public enum INPUT_TYPE
        {
            ADC = 2,
            CT = 1,
            DAC = 3,
            DIO = 0,
            TMP = 4
        }

        /// <summary>
        /// Port configuration codes 0 to 3; the DIO codes above use the values 2 and 3 for other
        /// names.
        /// </summary>
        public enum PortConfigCodes
        {
            CFGDIOAUTO = 3,
            CFGDIOIN = 1,
            CFGDIOINANDOUT = 2,
            CFGDIOOUT = 0
        }
    }

    /// <summary>
    /// Driver status codes: EDRE_OK 0 and one negative code for each value from -1 to -35, with no
    /// gaps or repeats, which is how EDRE_NumErrorCodes reaches 0x24, 36 = 35 + 1.
    /// </summary>
    public class ERROR
    {
        public static int EDRE_AD_BAD_CHANLIST = -10;
        public static int EDRE_BAD_ADGAIN = -17;
        public static int EDRE_BAD_BUFFER = -27;
        public static int EDRE_BAD_BUFFER_SIZE = -12;
        public static int EDRE_BAD_CHAN = -19;
        public static int EDRE_BAD_CHANLIST = -22;
        public static int EDRE_BAD_CONFIG = -23;
        public static int EDRE_BAD_CT = -21;
        public static int EDRE_BAD_DEVICE = -4;
        public static int EDRE_BAD_FN = -2;
        public static int EDRE_BAD_FREQUENCY = -11;
        public static int EDRE_BAD_MODE = -24;
        public static int EDRE_BAD_OS = -5;
        public static int EDRE_BAD_PARAMETER = -14;
        public static int EDRE_BAD_PORT = -13;
        public static int EDRE_BAD_QUERY = -18;
        public static int EDRE_BAD_SN = -3;
        public static int EDRE_BAD_VALUE = -20;
        public static int EDRE_BUSY = -15;
        public static int EDRE_DA_BAD_RANGE = -9;
        public static int EDRE_EVENT_FAILED = -6;
        public static int EDRE_EVENT_TIMEOUT = -7;
        public static int EDRE_FAIL = -1;
        public static int EDRE_FILE_ERROR = -32;
        public static int EDRE_FILE_OPEN = -33;
        public static int EDRE_FIFO_ERR = -35;
        public static int EDRE_HW_BUSY = -26;
        public static int EDRE_HW_ERROR = -25;
        public static int EDRE_INT_SET = -8;
        public static int EDRE_IO_FAIL = -16;
        public static int EDRE_IO_PENDING = -30;
        public static int EDRE_NET_ERROR = -31;
        public static int EDRE_NumErrorCodes = 0x24;
        public static int EDRE_OK = 0;
        public static int EDRE_OUT_RES = -29;
        public static int EDRE_PACKET_ERR = -34;
        public static int EDRE_REG_ERROR = -28;
        /// <summary>
        /// The ERR_ codes are the positive magnitudes of matching EDRE_ codes: ERR_FAIL 1 for
        /// EDRE_FAIL -1, ERR_FN 2, ERR_SN 3, ERR_FREQ 11, ERR_BUSY 15, ERR_HW 0x19 = 25 for
        /// EDRE_HW_ERROR -25, and ERR_FIFO 0x23 = 35 for EDRE_FIFO_ERR -35.
        /// </summary>
        public static int ERR_BUSY = 15;
        public static int ERR_FAIL = 1;
        public static int ERR_FIFO = 0x23;
        public static int ERR_FN = 2;
        public static int ERR_FREQ = 11;
        public static int ERR_HW = 0x19;
        public static int ERR_OK = 0;
        public static int ERR_SN = 3;
    }
}
