/*
 * Checks that each assembly-level identity attribute on the NUnitAddin assembly holds the same
 * value as the matching NUnitAddinConstants constant. Each row gives the attribute type, the
 * property that exposes its value, and the constant's field name.
 */
using System;
using System.Reflection;

using Xunit;

namespace TestDriven.Tests
{
	public class NUnitAddinConstantsTests
	{
		[Theory]
		[InlineData(typeof(AssemblyTitleAttribute), "Title", "ASSEMBLY_TITLE")]
		[InlineData(typeof(AssemblyDescriptionAttribute), "Description", "ASSEMBLY_DESCRIPTION")]
		[InlineData(typeof(AssemblyCompanyAttribute), "Company", "ASSEMBLY_COMPANY")]
		[InlineData(typeof(AssemblyProductAttribute), "Product", "ASSEMBLY_PRODUCT")]
		[InlineData(typeof(AssemblyCopyrightAttribute), "Copyright", "ASSEMBLY_COPYRIGHT")]
		public void AssemblyCarriesTheAddinIdentity(Type attributeType, string property, string constant)
		{
			Assembly assembly = Assembly.Load("NUnitAddin");
			object attribute = Attribute.GetCustomAttribute(assembly, attributeType);
			// GetRawConstantValue reads the const's stored value; a const field has no instance to
			// read it from.
			FieldInfo field = assembly.GetType("NUnitAddin.NUnitAddinConstants").GetField(constant);

			Assert.Equal(field.GetRawConstantValue(), attributeType.GetProperty(property).GetValue(attribute, null));
		}
	}
}
