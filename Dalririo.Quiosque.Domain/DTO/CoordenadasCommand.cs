using System.Globalization;

namespace Dalririo.Quiosque.Domain.DTO
{
	/// <summary>
	/// Position of a punch; stored in MCO_GEO_LOC as "latitude,longitude".
	/// </summary>
	public class CoordenadasCommand
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1}", Latitude, Longitude);
	}

	public class CoordenadasViewModel
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
}
