/***********************************************************
 * API.cs
 *	Native data acquisition driver calls
 ***********************************************************/
using System;
using System.Runtime.InteropServices;

namespace EDRE
{
	/// <summary>
	/// Static P/Invoke bindings into the native EDRApi library, with each entry point matching its
	/// method name. Every call returns an int status, and workerprocess treats 0 as success. Sn is
	/// the board serial number, which workerprocess takes from the channel settings.
	/// </summary>
	public class API
	{
		// Digital I/O
		[DllImport("EDRApi", EntryPoint = "EDRE_DioWrite")]
		public static extern int EDRE_DioWrite(int Sn, int Port, int Value);

		/// <summary>
		/// The driver fills Value with the bits of the whole port; TimerWorker masks out a single
		/// line from it.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_DioRead")]
		public static extern int EDRE_DioRead(int Sn, int Port, ref int Value);

		[DllImport("EDRApi", EntryPoint = "EDRE_MioConfig")]
		public static extern int EDRE_MioConfig(int Sn, int Port, int Value);

		// Interrupts
		[DllImport("EDRApi", EntryPoint = "EDRE_WaitOnInterrupt")]
		public static extern int EDRE_WaitOnInterrupt(int Sn);

		[DllImport("EDRApi", EntryPoint = "EDRE_ReleaseInterrupt")]
		public static extern int EDRE_ReleaseInterrupt(int Sn);

		[DllImport("EDRApi", EntryPoint = "EDRE_IntConfigure")]
		public static extern int EDRE_IntConfigure(int Sn, int Src, int Mode, int Type);

		[DllImport("EDRApi", EntryPoint = "EDRE_IntEnable")]
		public static extern int EDRE_IntEnable(int Sn);

		[DllImport("EDRApi", EntryPoint = "EDRE_IntDisable")]
		public static extern int EDRE_IntDisable(int Sn);

		// Counter / timers
		[DllImport("EDRApi", EntryPoint = "EDRE_CTWrite")]
		public static extern int EDRE_CTWrite(int Sn, int Ct, int Value);

		/// <summary>
		/// TimerWorker uses the value read here as the raw count for CT channels, then applies only
		/// the multiplier and offset.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_CTRead")]
		public static extern int EDRE_CTRead(int Sn, int Ct, ref int Value);

		/// <summary>
		/// workerprocess passes 1 in DoPreStart before sampling and 0 in DoPostStart to undo it.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_CTSoftGate")]
		public static extern int EDRE_CTSoftGate(int Sn, int Ct, int Gate);

		[DllImport("EDRApi", EntryPoint = "EDRE_CTCfg")]
		public static extern int EDRE_CTCfg(int Sn, int Ct, int Mode, int BCD);

		/// <summary>
		/// DoPreStart passes 0 for Mode and Type, and the channel's setting1 and setting2 for
		/// ClkSrc and GateSrc.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_CTConfig")]
		public static extern int EDRE_CTConfig(int Sn, int Ct, int Mode, int Type, int ClkSrc, int GateSrc);

		// Strings
		[DllImport("EDRApi", EntryPoint = "EDRE_StrBoardName")]
		public static extern int EDRE_StrBoardName(int Sn, sbyte[] StrBoardName);

		/// <summary>
		/// The sbyte buffer that receives the text is allocated by the caller; no length is passed
		/// with it.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_StrError")]
		public static extern int EDRE_StrError(int Error, sbyte[] StrError);

		// Analog output
		[DllImport("EDRApi", EntryPoint = "EDRE_DAWrite")]
		public static extern int EDRE_DAWrite(int Sn, int Channel, int uVoltage);

		/// <summary>
		/// uVoltage is an array of Length values, unlike the single value taken by EDRE_DAWrite.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_DAConfig")]
		public static extern int EDRE_DAConfig(int Sn, int Channel, int Frequency, int ClkSrc, int GateSrc, int Continuous, int Length, int[] uVoltage);

		[DllImport("EDRApi", EntryPoint = "EDRE_DAControl")]
		public static extern int EDRE_DAControl(int Sn, int Channel, int Command);

		[DllImport("EDRApi", EntryPoint = "EDRE_DAUpdateData")]
		public static extern int EDRE_DAUpdateData(int Sn, int Channel, int Length, int[] uVoltage);

		// Analog input
		[DllImport("EDRApi", EntryPoint = "EDRE_ADSingle")]
		public static extern int EDRE_ADSingle(int Sn, int Channel, int Gain, int Range, ref int uVoltage);

		/// <summary>
		/// Freq is passed by reference, so the driver can write a value back into it.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_ADConfig")]
		public static extern int EDRE_ADConfig(int Sn, ref int Freq, int ClkSrc, int Burst, int Range, int[] ChanList, int[] GainList, int ListSize);

		[DllImport("EDRApi", EntryPoint = "EDRE_ADStart")]
		public static extern int EDRE_ADStart(int Sn);

		[DllImport("EDRApi", EntryPoint = "EDRE_ADStop")]
		public static extern int EDRE_ADStop(int Sn);

		/// <summary>
		/// BufSize is passed by reference, so the driver can report a count through it.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_ADGetData")]
		public static extern int EDRE_ADGetData(int Sn, int[] Buf, ref int BufSize);

		[DllImport("EDRApi", EntryPoint = "EDRE_ADGetDataFromFile")]
		public static extern int EDRE_ADGetDataFromFile(int Sn, int Start, int[] Buf, ref int BufSize);

		[DllImport("EDRApi", EntryPoint = "EDRE_ADGetDataRaw")]
		public static extern int EDRE_ADGetDataRaw(int Sn, ushort[] Buf, ref int BufSize);

		[DllImport("EDRApi", EntryPoint = "EDRE_ADGetDataRawFromFile")]
		public static extern int EDRE_ADGetDataRawFromFile(int Sn, int Start, ushort[] Buf, ref int BufSize);

		[DllImport("EDRApi", EntryPoint = "EDRE_ADOpenStreamFile")]
		public static extern int EDRE_ADOpenStreamFile(int Sn, int Mode, char[] FileName);

		[DllImport("EDRApi", EntryPoint = "EDRE_ADCloseStreamFile")]
		public static extern int EDRE_ADCloseStreamFile(int Sn);

		// Query & temperature calculations
		[DllImport("EDRApi", EntryPoint = "EDRE_Query")]
		public static extern int EDRE_Query(int Sn, int QueryCode, int Param);

		/// <summary>
		/// TimerWorker passes this result as ambientmc to EDRE_CalcTCmC, and divides the
		/// temperature results by 1000.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_CalcCJCmC")]
		public static extern int EDRE_CalcCJCmC(int cjcuv);

		/// <summary>
		/// TimerWorker uses this instead of the thermocouple calculation when a channel's setting1
		/// is 9.
		/// </summary>
		[DllImport("EDRApi", EntryPoint = "EDRE_CalcRTDmC")]
		public static extern int EDRE_CalcRTDmC(int rtduv);

		[DllImport("EDRApi", EntryPoint = "EDRE_CalcTCmC")]
		public static extern int EDRE_CalcTCmC(int tctype, int tcuv, int ambientmc);

		/// <summary>
		/// All the other members are static, so no instance is needed to call them.
		/// </summary>
		public API()
		{
		}
	}
}
