using System;

namespace ZENTEFEN.GesData
{
	public enum periodi
	{
		UNSOLOMESE
	}

	/// <summary>
	/// The period chosen: its kind and its first day.
	/// </summary>
	public class DataPeriodo
	{
		public periodi Periodo;
		public DateTime DtInizio;
	}
}
