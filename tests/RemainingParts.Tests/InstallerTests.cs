/*
 * Tests the bootstrapper's wizard pages against a Business object that holds the product key data
 * and the package list. The pages read from and write to that object: key checking, product
 * selection and destination validation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Installer.BLL;
using Installer.UIL;
using Quest.Licensing;
using Xunit;

namespace RemainingParts.Tests
{
	// The bootstrapper application's wizard without the Burn engine (which is the host).
	public class InstallerTests
	{
		[Fact]
		public void LicenceKeysAreRefused()
		{
			Business business = new Business();
			// Creates the key data without running any constructor. Fields not set below keep
			// their zero or null defaults.
			InstallerKeyData product = (InstallerKeyData)FormatterServices.GetUninitializedObject(typeof(InstallerKeyData));
			product.ProductName = "Product";
			product.ProductVersion = "1.2";
			product.ProductId = 7;
			business.InstallerKeyData = product;

			ProductLicensing page = new ProductLicensing(business);
			page.Save("ABCD-EFGH-IJKL", "Site");
			// A made-up key is refused, so LicenseSaved stays false.
			Assert.False(page.LicenseSaved);

			QuestKeyData keyData;
			using (QuestKeyFactory factory = new QuestKeyFactory())
				Assert.False(business.CheckLicense(factory, "ABCD-EFGH-IJKL", "Site", out keyData));
			// CheckLicense answers false and returns key data whose status is Invalid.
			Assert.Equal(LicenseStatus.Invalid, keyData.Status);
		}

		[Fact]
		public void ProductSelectionMarksThePackagesToInstall()
		{
			Business business = new Business();
			Package product = new Package("Product_1.2.3_x64_EN.msi");
			Package other = new Package("Other_Ed_2.0_x86_MULTILANG.exe");
			business.Packages.Add(product);
			business.Packages.Add(other);
			// The short name drops the version and the file extension and uppercases the rest:
			// Product_1.2.3_x64_EN.msi becomes PRODUCT_X64_EN.
			Assert.Equal("PRODUCT_X64_EN", product.ShortName);
			Assert.Equal("OTHER_ED_X86_MULTILANG", other.ShortName);
			// MULTILANG gives the cultures EN and ZH.
			Assert.Equal(new List<Business.Cultures> { Business.Cultures.EN, Business.Cultures.ZH }, other.Cultures);

			ProductSelection page = new ProductSelection(business, "");
			// Selections are keyed by package Id; here only the other package is chosen.
			page.Selections = new Dictionary<string, bool> { { product.Id, false }, { other.Id, true } };
			page.AddPackages();
			Assert.True(page.GridHasProducts);
			Assert.Equal(1, page.SelectedCount);
			// One of two packages is selected, so the grid has products but they are not all
			// selected.
			Assert.False(page.AllProductsSelected);

			page.DoSelection();
			// DoSelection gives the unselected package 0 and the selected one
			// InstallAction.Install.
			Assert.Equal(0, product.Install);
			Assert.Equal(InstallAction.Install, other.Install);

			// A relative folder is refused; a rooted path with a drive letter is accepted.
			Assert.False(new DestinationSelection(business, @"relative\dir").HaveValidDestinationFolder);
			Assert.True(new DestinationSelection(business, @"C:\Program Files\Vendor").HaveValidDestinationFolder);
		}
	}
}
