namespace Cyrerio.Application
{
	///<summary>
	/// Types of cartridge, including labeling cartridges
	///</summary>
	public enum CartridgeType
	{
		///<summary>
		/// Nominal value signifying a sensor isn't detected
		///</summary>
		SensorNotDetected = -1,
		///<summary>
		/// Cartridge colored white
		///</summary>
		White = 0,
		///<summary>
		/// Cartridge colored yellow
		///</summary>
		Yellow = 1,
		///<summary>
		/// Cartridge colored blue
		///</summary>
		Blue = 3,
		///<summary>
		/// Cartridge colored pink
		///</summary>
		Pink = 7,
		///<summary>
		/// Cartridge colored green
		///</summary>
		Green = 2,
		///<summary>
		/// Printer cartridge containing 3 cells by 1 
		///</summary>
		Cartridge_3x1 = 13,
		///<summary>
		/// Printer cartridge containing 3 cells by 2
		///</summary>
		Cartridge_3x2 = 12,
		///<summary>
		/// Printer cartridge containing 3 cells by 3
		///</summary>
		Cartridge_3x3 = 10,
		///<summary>
		/// Printer cartridge containing 3 cells by 4
		///</summary>
		Cartridge_3x4 = 6,
		///<summary>
		/// locator id number for printable labeling  
		///</summary>
		Label_General = 14
	}
}
