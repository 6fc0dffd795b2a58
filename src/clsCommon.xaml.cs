/*
 * Code-behind for a resource dictionary; the constructor is empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;


public partial class clsCommon : ResourceDictionary
{
    public clsCommon()
    {
    }
}
