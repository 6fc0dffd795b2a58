/*
 * Checks that the panels' markup and the shipped data files agree. Providers scans each .xaml file
 * under the source folder and passes every XmlDataProvider's file, key and XPath to
 * ProviderSelectsShippedData. That test runs each XPath against either the localized label
 * resource or the sample data and requires at least one match.
 * MasterHasLabelForEveryCodedSampleValue takes each sample PROPERTY whose NAME is a Master
 * subcategory key and requires a LABEL whose SIName equals the property's VALUE.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace SystemInfoFxControls.Tests
{
    public class DataTests
    {
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        // Filled live by the panels, not from the shipped files.
        private static readonly string[] LiveProviders = { "SI_NetworkAdapters", "SI_SoftwareInfo" };

        // The label document as loadDictionary reads it.
        private static XmlDocument LoadLabels()
        {
            // The resource culture is set from getAslLanguage before SystemInfoItems is read, so
            // the labels come from the mapped language rather than from the default resource.
            Properties.Resources.Culture = new CultureInfo(new clsSIData().getAslLanguage());
            XmlDocument labels = new XmlDocument();
            labels.LoadXml(Properties.Resources.SystemInfoItems.ToString());
            return labels;
        }

        // The sample data as the library's output ships it.
        private static XmlDocument LoadSampleData()
        {
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemInfoSI.xml"));
            return data;
        }

        private static string SourceFolder()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs parent folders from the test output directory until one holds
            // src/SystemInfoFxControls.csproj, so the markup is read from source rather than from
            // build output.
            while (!File.Exists(Path.Combine(dir.FullName, "src", "SystemInfoFxControls.csproj")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "src");
        }

        // Every XmlDataProvider with an XPath in the panels' markup: file, key, XPath.
        public static IEnumerable<object[]> Providers()
        {
            // Providers without an XPath attribute are left out, and so are the two keys in
            // LiveProviders, which the panels fill at run time.
            return from file in Directory.GetFiles(SourceFolder(), "*.xaml")
                   from provider in XDocument.Load(file).Descendants(Presentation + "XmlDataProvider")
                   let key = (string)provider.Attribute(Xaml + "Key")
                   where provider.Attribute("XPath") != null && !LiveProviders.Contains(key)
                   select new object[] { Path.GetFileName(file), key, (string)provider.Attribute("XPath") };
        }

        [Theory]
        [MemberData(nameof(Providers))]
        public void ProviderSelectsShippedData(string file, string key, string xpath)
        {
            // Keys that start with "Page_" are checked against the label document; every other key
            // is checked against SystemInfoSI.xml.
            XmlDocument source = key.StartsWith("Page_") ? LoadLabels() : LoadSampleData();
            Assert.True(source.SelectNodes(xpath).Count > 0, file + ": " + key + " selects nothing with " + xpath);
        }

        [Fact]
        public void MasterHasLabelForEveryCodedSampleValue()
        {
            XmlDocument labels = LoadLabels();
            int checkedValues = 0;
            foreach (XmlNode property in LoadSampleData().SelectNodes("SI_INFO/ITEM/INSTANCE/PROPERTY"))
            {
                string name = property.Attributes["NAME"].Value;
                // The property name is placed inside the XPath string literal. A property with no
                // Master subcategory gets null here and is skipped, so only coded values are
                // checked.
                XmlNode subcategory = labels.SelectSingleNode("SI_CATEGORIES/CATEGORY[@Name='Master']/SUBCATEGORY[@Key='" + name + "']");
                if (subcategory == null)
                    continue;
                string value = property.SelectSingleNode("VALUE").InnerText;
                Assert.True(subcategory.SelectSingleNode("LABEL[@SIName='" + value + "']") != null, name + " has no label for " + value);
                checkedValues++;
            }
            // Keeps the test from passing without checking anything if no sample property matches
            // a Master subcategory.
            Assert.True(checkedValues > 0, "no coded value in the sample data has a Master subcategory");
        }
    }
}
