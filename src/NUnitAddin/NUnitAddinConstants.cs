/*
 * Holds compile-time string constants for the add-in's registration identifier, its description
 * and its assembly metadata. The title, description and product values are defined as aliases of
 * the add-in values, so editing an add-in value also changes the matching assembly value.
 */
namespace NUnitAddin {

	/// <summary>
	/// Constant values for PROG_ID, ADDIN_DESCRIPTION,
	/// ADDIN_FRIENDLY_NAME, ASSEMBLY_TITLE, ASSEMBLY_DESCRIPTION,
	/// ASSEMBLY_COMPANY, ASSEMBLY_PRODUCT, ASSEMBLY_COPYRIGHT
	/// </summary>
	internal class NUnitAddinConstants {
		public const string PROG_ID = "TestDriven.NET";
		public const string ADDIN_DESCRIPTION = "Point and Test for Visual Studio .NET";
		public const string ADDIN_FRIENDLY_NAME = "TestDriven.NET 2.0";
		public const string ASSEMBLY_TITLE = ADDIN_FRIENDLY_NAME;
		public const string ASSEMBLY_DESCRIPTION = ADDIN_DESCRIPTION;
		public const string ASSEMBLY_COMPANY = "Example Vendor <support@vendor.example>";
		public const string ASSEMBLY_PRODUCT = ADDIN_FRIENDLY_NAME;
		public const string ASSEMBLY_COPYRIGHT = "Copyright (C) Example Vendor 2002-2005";
	}
}
