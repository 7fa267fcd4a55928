/*
 * Reads licence key option values and turns their bit flags into edition, option and platform
 * names for several database tool families. It also probes the machine for Oracle and DB2 client
 * interfaces and compares drive space with the space the selected packages need. Each key-options
 * class wraps one key data object and rereads option 6 (edition bits) or option 7 (platform code)
 * on every property read, so nothing is cached. Before each Oracle check, DatabaseClient adds to
 * its public OracleHome list the machine PATH folders that hold oci.dll. It then compares those
 * folders with registry homes or trial-loads oci.dll from them. Disk takes its drive from an
 * installation path or the system drive and sizes the packages marked for install.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using System.Runtime.InteropServices;
using System.Linq;
using Quest.Licensing;

namespace Installer.BLL
{
  /// <summary>
  /// Copies product name, version and id out of the business engine's variable tables once, at
  /// construction, so later changes to those variables are not seen through this object.
  /// </summary>
  public class InstallerKeyData
  {
    const string ProductNameVar = "QKL_PRODUCT_NAME";
    const string ProductVersionVar = "QKL_PRODUCT_VERSION";
    const string ProductIdVar = "QKL_PRODUCT_ID";

    public string ProductName { get; set; }
    public string ProductVersion { get; set; }
    public int ProductId { get; set; }
    
    public InstallerKeyData(Business business)
    {
        ProductName = business.Engine.StringVariables[ProductNameVar];
        ProductVersion = business.Engine.StringVariables[ProductVersionVar];
        // The numeric variable is explicitly cast to int before it is stored in ProductId.
        ProductId = (int)business.Engine.NumericVariables[ProductIdVar];
    }
  }

  /// <summary>
  /// Peels out extended license key data. See also: QuestKeyData.  The key data is not built into
  /// a single class.  The case may be that several products share a common key type.
  /// However, containing metadata that is specific to a particular <b>edition</b> is the strong suit
  /// of the extended data.
  /// </summary>
  public class OracleKeyOptions
  {
      /// <summary>
      /// Key data given to the constructor; every getter below reads option values from it again on
      /// each call.
      /// </summary>
      QuestKeyData _keydata;

      // Edition implies different things based on the type of key. For Oracle DBA & Professional,
      // edition implies to platform that you wish to be able to connect to.  For other tools, an
      // edition (base, professional and beyond) implies a relative feature set.
      public string Edition
      {
          // Recomputed on every read through GetEdition, so repeated reads call into the key data
          // each time.
          get
          {
              return GetEdition();
          }
      }

      public string Options
      {
          get
          {
              return GetOptions();
          }
      }

      /// <summary>
      /// Indexed by bit position, so entry n is the display name for bit n of option 6, in step
      /// with OracleEditionBits.
      /// </summary>
      string[] OracleEditionStrings = new string[]
      {"Base","Professional","Xpert","Suite","Development Suite","DBA Suite","DB Admin","RAC","Exadata"};

      /// <summary>
      /// Bit flags for edition information of Oracle Key Type.
      /// </summary>
      private enum OracleEditionBits : int
      {
          Base = 0,
          Professional = 1,
          Xpert = 2,
          Suite = 3,
          Development = 4,
          DBA = 5,
          DBAdmin = 6,
          RAC = 7,
          ExaData = 8
      }

      /// <summary>
      /// Walks the bits in a fixed priority and returns the first match, so a key with several
      /// edition bits reports one name. Bits 5, 7 and 8 all map to DBA Suite, bit 3 is tested last,
      /// and bit 6 is never an edition here. Example: option 6 = 136 (bits 3 and 7) yields DBA
      /// Suite rather than Suite, and 0 yields an empty string.
      /// </summary>
      private string GetEdition()
      {
          int keyoptions;
          _keydata.GetOptionValue(6, out keyoptions);

          if (GetBit(keyoptions, 0))
              return OracleEditionStrings[0];
          else if (GetBit(keyoptions, 1))
              return OracleEditionStrings[1];
          else if (GetBit(keyoptions, 2))
              return OracleEditionStrings[2];
          else if (GetBit(keyoptions, 4))
              return OracleEditionStrings[4];
          else if (GetBit(keyoptions, 5) || GetBit(keyoptions, 8) || GetBit(keyoptions, 7))
              return OracleEditionStrings[5];
          else if (GetBit(keyoptions, 3))
              return OracleEditionStrings[3];
          else
              return string.Empty;
      }

      /// <summary>
      /// Collects the add-on names for bits 6, 7 and 8 in that order, whatever the edition is.
      /// Example: 448 (bits 6, 7 and 8) gives "DB Admin, RAC, Exadata", and a key with none of
      /// those bits gives an empty string.
      /// </summary>
      public string GetOptions()
      {
          int keyoptions;
          List<string> Options = new List<string>();

          _keydata.GetOptionValue(6, out keyoptions);
          
          if (GetBit(keyoptions, (byte)OracleEditionBits.DBAdmin))
              Options.Add(OracleEditionStrings[(byte)OracleEditionBits.DBAdmin]);
          if (GetBit(keyoptions, (byte)OracleEditionBits.RAC))
              Options.Add(OracleEditionStrings[(byte)OracleEditionBits.RAC]);
          if (GetBit(keyoptions, (byte)OracleEditionBits.ExaData))
              Options.Add(OracleEditionStrings[(byte)OracleEditionBits.ExaData]);

          return String.Join(", ", Options);
      }

      /// <summary>
      /// True when bit number 'bit' (0 being the lowest) is set in value; for example, 136 has bits
      /// 3 and 7 set.
      /// </summary>
      private bool GetBit(int value, byte bit)
      {
          return (value & (1 << bit)) != 0;
      }

      public OracleKeyOptions(QuestKeyData keydata)
      {
          _keydata = keydata;
      }
  }

  public class Db2KeyOptions
  {
      QuestKeyData _keydata;

      /// <summary>
      /// Bit positions in option 6. DBAdmin at bit 0 is reported as an option, and the remaining
      /// bits as the edition.
      /// </summary>
      private enum Db2EditionBits : int
      {
        DBAdmin = 0,
        Base = 1,
        Xpert = 2,
        Development = 3,
        DBA = 4,
        Professional = 5
      }

      /// <summary>
      /// Whole values of option 7, not bit positions. GetPlatform matches them exactly, and 3 has
      /// its own name for LUW together with z/OS.
      /// </summary>
      private enum Db2PlatformBits : int
      {
        LUW = 1,
        zOS = 2,
        LUW_zOS = 3,
        iSeries = 4
      }

      string[] Db2EditionStrings = new string[]
      {"DB Admin","Base","Xpert","Development Suite","DBA Suite", "Professional"};

      /// <summary>
      /// Indexed by Db2PlatformBits value; slots 0 and 5 are blank.
      /// </summary>
      string[] Db2PlatformStrings = new string[]
      {"","LUW","z/OS","LUW z/OS","iSeries",""};

      public Db2KeyOptions(QuestKeyData keydata)
      {
          _keydata = keydata;
      }

      public string Edition
      {
          get
          {
              return GetEdition();
          }
      }

      public string Options
      {
          get
          {
              return GetOptions();
          }
      }

      public string Platform
      {
          get
          {
              return GetPlatform();
          }
      }

      /// <summary>
      /// The first set bit among 1 to 5 wins, and bit 0 is skipped because it carries the DB Admin
      /// option. Example: 24 (bits 3 and 4) yields Development Suite.
      /// </summary>
      private string GetEdition()
      {
          int keyoptions;
          _keydata.GetOptionValue(6, out keyoptions);
          
          if (GetBit(keyoptions, 1))
              return Db2EditionStrings[1];
          else if (GetBit(keyoptions, 2))
              return Db2EditionStrings[2];
          else if (GetBit(keyoptions, 3))
              return Db2EditionStrings[3];
          else if (GetBit(keyoptions, 4))
              return Db2EditionStrings[4];
          else if (GetBit(keyoptions, 5))
              return Db2EditionStrings[5];
          else
              return string.Empty;
      }

      /// <summary>
      /// Bit 0 adds DB Admin. DBA Suite (bit 4) and Development Suite (bit 3) are listed as options
      /// only when the platform is LUW z/OS. Example: option 6 = 25 with option 7 = 3 gives "DB
      /// Admin, DBA Suite, Development Suite", while option 7 = 1 gives just "DB Admin".
      /// </summary>
      public string GetOptions()
      {
          int keyoptions;
          string platform = string.Empty;
          List<string> Options = new List<string>();

          _keydata.GetOptionValue(6, out keyoptions);

          if (GetBit(keyoptions, (byte)Db2EditionBits.DBAdmin))
              Options.Add(Db2EditionStrings[(byte)Db2EditionBits.DBAdmin]);

          platform = GetPlatform();
          // The platform string is upper-cased first, so "LUW z/OS" becomes "LUW Z/OS" and matches
          // this literal.
          if (platform.ToUpperInvariant().Equals("LUW Z/OS"))
          {
              if (GetBit(keyoptions, (byte)Db2EditionBits.DBA))
              {
                  Options.Add(Db2EditionStrings[(byte)Db2EditionBits.DBA]);
              }
              if (GetBit(keyoptions, (byte)Db2EditionBits.Development))
              {
                  Options.Add(Db2EditionStrings[(byte)Db2EditionBits.Development]);
              }
          }
          
          return String.Join(", ", Options);
      }

      /// <summary>
      /// Option 7 is compared as a whole value against 1 to 4; any other value, such as 0 or 5,
      /// leaves the empty string.
      /// </summary>
      public string GetPlatform()
      {
          string platform = string.Empty;
          int keyoptions;
          _keydata.GetOptionValue(7, out keyoptions);
          
          switch (keyoptions)
          {
            case ((int)Db2PlatformBits.LUW):
              platform = Db2PlatformStrings[(byte)Db2PlatformBits.LUW];
              break;
            case ((int)Db2PlatformBits.zOS):
              platform = Db2PlatformStrings[(byte)Db2PlatformBits.zOS];
              break;
            case ((int)Db2PlatformBits.iSeries):
              platform = Db2PlatformStrings[(byte)Db2PlatformBits.iSeries];
              break;
            case ((int)Db2PlatformBits.LUW_zOS):
              platform = Db2PlatformStrings[(byte)Db2PlatformBits.LUW_zOS];
              break;
          }          
              
          return platform;
      }
        
      private bool GetBit(int value, byte bit)
      {
          return (value & (1 << bit)) != 0;
      }
  }

  public class SapKeyOptions
  {
     
      QuestKeyData _keydata;

      private enum SapEditionBits : int
      {
          DBAdmin = 0,
          Base = 1,
          Xpert = 2,
          Development = 3,
          DBA = 4,
          Professional = 5
      }

      /// <summary>
      /// Option 7 codes. The value 7 is the sum of the three single codes and has its own name,
      /// All.
      /// </summary>
      private enum SapPlatformBits : int
      {
          SybaseIQ = 1,
          SQLAnywhere = 2,
          ASE = 4,
          All = 7
      }

      string[] SapEditionStrings = new string[]
      {"DB Admin","Base","Xpert","Development Suite","DBA Suite", "Professional"};

      /// <summary>
      /// Indexed by SapPlatformBits value; slots 3, 5 and 6 are blank, and GetPlatform never
      /// selects them.
      /// </summary>
      string[] SapPlatformStrings = new string[]
      {"","Sybase IQ","SQL Anywhere","","ASE","","","All"};


      public string Edition
      {
          get
          {
              return GetEdition();
          }
      }

      public string Options
      {
          get
          {
              return GetOptions();
          }
      }

      public string Platform
      {
          get
          {
              return GetPlatform();
          }
      }

      /// <summary>
      /// Same priority as the DB2 variant: the first set bit among 1 to 5 names the edition, and
      /// bit 0 is left for the options.
      /// </summary>
      private string GetEdition()
      {
          int keyoptions;
          _keydata.GetOptionValue(6, out keyoptions);
          
          if (GetBit(keyoptions, 1))
              return SapEditionStrings[1];
          else if (GetBit(keyoptions, 2))
              return SapEditionStrings[2];
          else if (GetBit(keyoptions, 3))
              return SapEditionStrings[3];
          else if (GetBit(keyoptions, 4))
              return SapEditionStrings[4];
          else if (GetBit(keyoptions, 5))
              return SapEditionStrings[5];
          else
              return string.Empty;
      }

      /// <summary>
      /// Only bit 0 maps to an option, so the result is either "DB Admin" or an empty string.
      /// </summary>
      public string GetOptions()
      {
          int keyoptions;

          List<string> Options = new List<string>();

          _keydata.GetOptionValue(6, out keyoptions);
          
          if (GetBit(keyoptions, (byte)SapEditionBits.DBAdmin))
              Options.Add(SapEditionStrings[(byte)SapEditionBits.DBAdmin]);

          return String.Join(", ", Options);
      }

      /// <summary>
      /// Exact-value match, so a combination other than All, such as 3 (Sybase IQ plus SQL
      /// Anywhere), yields an empty string.
      /// </summary>
      public string GetPlatform()
      {
          string platform = string.Empty;
          int keyoptions;
          _keydata.GetOptionValue(7, out keyoptions);
          
          switch (keyoptions)
          {
              case ((int)SapPlatformBits.SybaseIQ):
                  platform = SapPlatformStrings[(byte)SapPlatformBits.SybaseIQ];
                  break;
              case ((int)SapPlatformBits.SQLAnywhere):
                  platform = SapPlatformStrings[(byte)SapPlatformBits.SQLAnywhere];
                  break;
              case ((int)SapPlatformBits.ASE):
                  platform = SapPlatformStrings[(byte)SapPlatformBits.ASE];
                  break;
              case ((int)SapPlatformBits.All):
                  platform = SapPlatformStrings[(byte)SapPlatformBits.All];
                  break;
          }

          return platform;

      }

      private bool GetBit(int value, byte bit)
      {
          return (value & (1 << bit)) != 0;
      }

      public SapKeyOptions(QuestKeyData keydata)
      {
          _keydata = keydata;
      }

  }

  public class SQLServerkeyOptions
  {
      QuestKeyData _keydata;

      private enum SQLServerEditionBits : int
      {
          Base = 0,
          Professional = 1,
          Xpert = 2,
          Suite = 3,
          Development = 4,
          DBA = 5,
          DBAdmin = 6
      }

      /// <summary>
      /// Indexed by bit position of option 6, in step with SQLServerEditionBits.
      /// </summary>
      string[] SQLServerEditionStrings = new string[]
      {"Base","Professional","Xpert","Suite","Development Suite","DBA Suite","DB Admin"};

      public string Edition
      {
          get
          {
              return GetEdition();
          }
      }

      public string Options
      {
          get
          {
              return GetOptions();
          }
      }

      /// <summary>
      /// Priority is bits 0, 1, 2, 4, 5, 6 and then 3, so Suite is reported only when no other
      /// edition bit is set. Bit 6 is tested here and also in GetOptions, so a key with only bit 6
      /// (value 64) reports DB Admin as both edition and option.
      /// </summary>
      private string GetEdition()
      {
          int keyoptions;
          _keydata.GetOptionValue(6, out keyoptions);

          if (GetBit(keyoptions, 0))
              return SQLServerEditionStrings[0];
          else if (GetBit(keyoptions, 1))
              return SQLServerEditionStrings[1];
          else if (GetBit(keyoptions, 2))
              return SQLServerEditionStrings[2];          
          else if (GetBit(keyoptions, 4))
              return SQLServerEditionStrings[4];
          else if (GetBit(keyoptions, 5))
              return SQLServerEditionStrings[5];
          else if (GetBit(keyoptions, 6))
              return SQLServerEditionStrings[6];
          else if (GetBit(keyoptions, 3))
              return SQLServerEditionStrings[3];
          else
              return string.Empty;
      }

      /// <summary>
      /// Only bit 6 maps to an option, giving "DB Admin" or an empty string.
      /// </summary>
      public string GetOptions()
      {
          int keyoptions;
          List<string> Options = new List<string>();

          _keydata.GetOptionValue(6, out keyoptions);

          if (GetBit(keyoptions, (byte)SQLServerEditionBits.DBAdmin))
              Options.Add(SQLServerEditionStrings[(byte)SQLServerEditionBits.DBAdmin]);

          return String.Join(", ", Options);
      }

      private bool GetBit(int value, byte bit)
      {
          return (value & (1 << bit)) != 0;
      }

      public SQLServerkeyOptions(QuestKeyData keydata)
      {
          _keydata = keydata;
      }
  }

  public class SQLNavigatorKeyOptions
  {
      QuestKeyData _keydata;

      private enum SQLNavigatorEditionBits : int
      {
          Base = 0,
          Professional = 1,
          Xpert = 2,
          Development = 3
      }

      string[] SQLNavigatorEditionStrings = new string[]
      {"Base","Professional","Xpert","Development Suite"};

      public string Edition
      {
          get
          {
              return GetEdition();
          }
      }

      public string Options
      {
          get
          {
              return GetOptions();
          }
      }

      /// <summary>
      /// Bits 0 to 3 are tested in order, and the lowest set bit names the edition.
      /// </summary>
      private string GetEdition()
      {
          int keyoptions;
          _keydata.GetOptionValue(6, out keyoptions);

          if (GetBit(keyoptions, 0))
              return SQLNavigatorEditionStrings[0];
          else if (GetBit(keyoptions, 1))
              return SQLNavigatorEditionStrings[1];
          else if (GetBit(keyoptions, 2))
              return SQLNavigatorEditionStrings[2];          
          else if (GetBit(keyoptions, 3))
              return SQLNavigatorEditionStrings[3];         
          else
              return string.Empty;
      }

      /// <summary>
      /// Option 6 is read, but no bit is mapped to an option, so the list stays empty and an empty
      /// string is returned.
      /// </summary>
      public string GetOptions()
      {
          int keyoptions;
          List<string> Options = new List<string>();

          _keydata.GetOptionValue(6, out keyoptions);
          return String.Join(", ", Options);
      }

      private bool GetBit(int value, byte bit)
      {
          return (value & (1 << bit)) != 0;
      }

      public SQLNavigatorKeyOptions(QuestKeyData keydata)
      {
          _keydata = keydata;
      }
  }

  /// <summary>
  /// Locates Oracle or DB2 client installations for the client type given at construction, using
  /// registry keys, the machine PATH and trial loads of oci.dll.
  /// </summary>
  public class DatabaseClient
  {
    string DBClientType;
    /// <summary>
    /// Registry path under HKLM for the chosen client. For a client type other than ORACLE or DB2
    /// both paths stay null, and the registry reads then return empty through their catch blocks.
    /// </summary>
    string regKey;
    /// <summary>
    /// The same path below Wow6432Node, where 32-bit software registers on 64-bit Windows.
    /// </summary>
    string reg32in64Key;
    Business businessObject;
    
    /// <summary>
    /// Used only to trial-load oci.dll. A load fails when the DLL's bitness differs from this
    /// process's, and the Oracle checks rely on that to tell client bitness apart.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
    public static extern IntPtr LoadLibrary(string dllToLoad);

    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
    public static extern bool FreeLibrary(IntPtr hModule);


    /// <summary>
    /// PATH folders that contain oci.dll. Each ParseOracleHomeInPath call appends to the list
    /// without clearing it, so repeated checks add duplicate entries; membership tests give the
    /// same answer either way.
    /// </summary>
    public List<string> OracleHome = new List<string>();

    public DatabaseClient(Business BusinessObj, string Client)
    {
        businessObject = BusinessObj;
        OracleHome.Clear();

        DBClientType = Client;
        // Matched after upper-casing, so "oracle" or "Db2" are accepted too.
        switch (DBClientType.ToUpper())
        {
            case "ORACLE":
                regKey = @"SOFTWARE\ORACLE\";
                reg32in64Key = @"SOFTWARE\Wow6432Node\ORACLE\";
                break;
            case "DB2":
                regKey = @"SOFTWARE\IBM\DB2\InstalledCopies\";
                reg32in64Key = @"SOFTWARE\Wow6432Node\IBM\DB2\InstalledCopies\";
                break;
        }
    }

    /// <summary>
    /// 32 bit Db2 client 64bit system requires WOW64. Check the install location, 
    /// </summary>
    public bool Get32bitDB2ClientIn64bitSystem()
    {
      // The plain key is read through the 64-bit view, and the Wow6432Node key through the 32-bit
      // view.
      bool ver64 = (Read32in32SubKeyValue() == string.Empty);
      bool ver32 = Read32in64SubKeyValue() != string.Empty;

      // True only when the 64-bit view has no value and the 32-bit view has one; a value in the
      // 64-bit view always gives false.
      return !ver64 ? false : ver32;
    }

    /// <summary>
    /// The registry home must match a PATH entry, or its bin subfolder, ignoring case and any
    /// trailing separator.
    /// </summary>
    private bool IsOracleHomeInPath(string sHome)
    {
      // Example: a home of "C:\ora\client_1\" matches a PATH entry "c:\ora\client_1" or
      // "C:\ORA\client_1\bin". An empty or null home never matches.
      return !string.IsNullOrEmpty(sHome) && OracleHome.Any(h => string.Equals(h.TrimEnd('\\', '/'), sHome.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase) || string.Equals(h.TrimEnd('\\', '/'), Path.Combine(sHome.TrimEnd('\\', '/'), "bin"), StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Refreshes OracleHome from PATH, then takes the first KEY* home under the Wow6432Node key in
    /// the 32-bit view and reports whether it, or its bin folder, is on PATH. When no PATH folder
    /// holds oci.dll, the registry is not read at all.
    /// </summary>
    public bool Get32bitOracleClientIn64bitSystem()
    {
      ParseOracleHomeInPath();
      if(OracleHome == null) return false;
      if(OracleHome.Count > 0)
      {
        string sHome32 = ParseOracleHomeInRegistry(RegistryView.Registry32);

        if (IsOracleHomeInPath(sHome32)) return true;
        else return false;
      }
      else return false;
    }

    /// <summary>
    /// Returns true at the first folder whose oci.dll loads into this process, which happens only
    /// when the DLL matches the process bitness. A failed load moves on to the next folder, while a
    /// folder without oci.dll ends the loop at once.
    /// </summary>
    public bool Get32bitOracleClient()
    {
      IntPtr hModule = IntPtr.Zero;
      bool bRet = false;
      ParseOracleHomeInPath();
      if(OracleHome == null)
      {
        bRet = false;
      }
      if(OracleHome.Count <= 0)
      {
        bRet = false;
      }

      // Is it 64 or 32-bit interface available in path?
      // if contained in the path, a 32-bit interface exists.
      foreach (string oraHome in OracleHome)
      {
        string oraOci = oraHome + "\\oci.dll";

        if(!File.Exists(oraOci))
        {
          // the DLL does not exist.
          break;
        }
        try
        {
          hModule = LoadLibrary(oraOci);
          if (hModule != IntPtr.Zero) return true;
          else bRet = false;
        }
        catch(SystemException ex)
        {
          businessObject.LogEvent("Get32bitOracleClient", string.Format("System Exception Target Site: [{0}], Message:[{1}]", ex.TargetSite, ex.Message));
        }
        finally
        {
          // Also runs after the early return, so the module loaded for the check is released. With
          // a zero handle the call fails and its result is ignored.
          FreeLibrary(hModule);
        }
      }

      return bRet;
    }

    /// <summary>
    /// Reverse of Get32bitOracleClient: a failed load of a present oci.dll returns true at once,
    /// taken as a client whose bitness differs from the process. A successful load leaves false and
    /// goes on to the next folder.
    /// </summary>
    public bool Get64bitOracleClient()
    {
      IntPtr hModule = IntPtr.Zero;
      bool bRet = false;
      ParseOracleHomeInPath();
      if (OracleHome == null)
      {
        bRet = false;
      }
      if (OracleHome.Count <= 0)
      {
        bRet = false;
      }

      // Is it 64 or 32-bit interface available in path?
      // if contained in the path, a 32-bit interface exists.
      foreach (string oraHome in OracleHome)
      {
        string oraOci = oraHome + "\\oci.dll";

        if (!File.Exists(oraOci))
        {
          // the DLL does not exist.
          break;
        }
        try
        {
          hModule = LoadLibrary(oraOci);
          if (hModule == IntPtr.Zero) return true;
          else bRet = false;
        }
        catch (SystemException ex)
        {
          businessObject.LogEvent("Get64bitOracleClient", string.Format("System Exception Target Site: [{0}], Message:[{1}]", ex.TargetSite, ex.Message));
        }
        finally
        {
          FreeLibrary(hModule);
        }
      }

      return bRet;
    }

    /// <summary>
    /// Same steps as the 32-bit registry check, but it reads the plain registry key through the
    /// 64-bit view.
    /// </summary>
    public bool Get64bitOracleClientIn64bitSystem()
    {
      ParseOracleHomeInPath();
      if (OracleHome == null) return false;
      if (OracleHome.Count > 0)
      {
        string sHome64 = ParseOracleHomeInRegistry(RegistryView.Registry64);

        if (IsOracleHomeInPath(sHome64)) return true;
        else return false;
      }
      else return false;
    }

    /// <summary>
    /// Has no early return, so the result reflects the last folder tried. Example: PATH folders A
    /// and B both hold oci.dll; A loads and B does not, so the result is false.
    /// </summary>
    public bool Get32bitOracleClientIn32bitSystem()
    {
      IntPtr hModule = IntPtr.Zero;
      bool bRet = false;
      ParseOracleHomeInPath();
      if (OracleHome == null)
      {
        bRet = false;
      }
      if (OracleHome.Count <= 0)
      {
        bRet = false;
      }

      // Is it 64 or 32-bit interface available in path?
      // if contained in the path, a 32-bit interface exists.
      foreach (string oraHome in OracleHome)
      {
        string oraOci = oraHome + "\\oci.dll";

        if (!File.Exists(oraOci))
        {
          // the DLL does not exist.
          break;
        }
        try
        {
          hModule = LoadLibrary(oraOci);
          if (hModule != IntPtr.Zero) bRet = true;
          else bRet = false;
        }
        catch (SystemException ex)
        {
          businessObject.LogEvent("Get32bitOracleClientIn32bitSystem", string.Format("System Exception Target Site: [{0}], Message:[{1}]", ex.TargetSite, ex.Message));
        }
        finally
        {
          FreeLibrary(hModule);
        }
      }

      return bRet;
    }

    private string Read32in64SubKeyValue()
    {
        return ReadSubKeyValue(reg32in64Key, "defaultClientInterfaceCopy", RegistryView.Registry32);
    }

    /// <summary>
    /// The plain key is read through the 64-bit view, which on 64-bit Windows shows only the native
    /// registrations.
    /// </summary>
    private string Read32in32SubKeyValue()
    {
        return ReadSubKeyValue(regKey, "defaultClientInterfaceCopy", RegistryView.Registry64); 
    }

    /// <summary>
    /// Opens HKLM in the requested view and returns the named value as a string. A missing key, a
    /// missing value (Convert.ToString of null gives an empty string) and any exception all yield
    /// an empty string, so callers cannot tell these cases apart.
    /// </summary>
    private string ReadSubKeyValue(string subkey, string keyname, RegistryView registryview)
    {
        string value = string.Empty;
        // The default view stays in use only when registryview is neither Registry32 nor
        // Registry64.
        RegistryKey RegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
        try
        {
            switch (registryview)
            {
              case RegistryView.Registry64:
                  RegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                  break;
              case RegistryView.Registry32:
                  RegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                  break;
            }

            using (RegistryKey OpenKey = RegKey.OpenSubKey(subkey, false))
            {
              if (OpenKey != null)
              {
                value = Convert.ToString(OpenKey.GetValue(keyname));
              }
            }
        }
        catch (Exception)
        {
            // return empty string  and don't care any information.
        }

        return value;
    }

    /// <summary>
    /// Depending where in the registry you start looking, it's possible
    /// to read both the 32-bit and 64-bit oracle home locations.  On the 
    /// installer side, we want as much information as possible to ensure
    /// that if an attempt at interop will fail, we let the user know first.
    /// 
    /// However, the host type might be 64-bit and have access to a 32-bit interface.  
    /// 64-bit will not have access to an Oracle.DataAccess.dll
    /// 
    ///  Note: For 32-bit interface 64-bit windows.
    /// HKLM\Software\Wow6432Node\ORACLE\Key_OraClient11g_home1\ORACLE_HOME
    ///
    /// Otherwise 32-bit will look in:
    /// HKLM\Software\ORACLE\Key_OraClient11g_home2\ORACLE_HOME
    /// </summary>
    private string ParseOracleHomeInRegistry(RegistryView registryview)
    {
      string value = string.Empty;
      string keyname = string.Empty;
      RegistryKey regKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
      try
      {
        switch (registryview)
        {
            case RegistryView.Registry64:
                regKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                // The Registry64 case pairs the 64-bit view with the plain ORACLE key, and the
                // Registry32 case pairs the 32-bit view with the Wow6432Node key.
                keyname = this.regKey;
                break;
            case RegistryView.Registry32:
              regKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
              keyname = this.reg32in64Key;
              break;
        }
        using (RegistryKey OpenKey = regKey.OpenSubKey(keyname, false))
        {
          if (OpenKey != null)
          {
            if (OpenKey.SubKeyCount > 0)
            {
              string[] subKeys = OpenKey.GetSubKeyNames();
              // Takes the first subkey whose name starts with KEY in any case, such as
              // KEY_OraClient11g_home1. It stops there even if that subkey lacks ORACLE_HOME, so
              // no other home is considered.
              foreach (var item in subKeys)
              {
                if (item.ToUpper().StartsWith("KEY"))
                {
                  // Opened from the base key with the full path. If it cannot be opened, the null
                  // reference throws and the catch leaves the result empty.
                  var tempKey = regKey.OpenSubKey(keyname + "\\" + item, false);
                  value = Convert.ToString(tempKey.GetValue("ORACLE_HOME"));
                  break;
                }
              }
            }
          }
        }
      }
      catch (Exception)
      {
        // return empty string  and don't care any information.
      }

      return value;
    }

    private void ParseOracleHomeInPath()
    {
      businessObject.LogEvent("ParseOracleHomeInPath");
      // Only the machine-level PATH is read, so folders added for the current user or the process
      // are not found. Entries are split on semicolons without trimming or quote removal.
      string[] OraFolder = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Machine).Split(';');
        
      foreach (string sDir in OraFolder)
      {
        // Each entry is guarded separately, so a malformed folder name throws, is logged and
        // skipped, and later entries are still checked.
        try
        {
          businessObject.LogEvent("ParseOracleHomeInPath", string.Format("Folder: [{0}]", sDir));
          if (File.Exists(Path.Combine(sDir, Path.GetFileName("oci.dll"))))
          {
            OracleHome.Add(sDir);
          }
        }
        catch (SystemException ex)
        {
          businessObject.LogEvent("ParseOracleHomeInPath", string.Format("System Exception Target Site: [{0}], Message:[{1}]", ex.TargetSite, ex.Message));
        }
      }
    }
  }

  /// <summary>
  /// Reports free and total space for the installation drive, and the space needed by the packages
  /// marked for install.
  /// </summary>
  public class Disk
  {
    /// <summary>
    /// Set only by the path constructor. The Business constructor leaves it null, so the system
    /// drive is used instead.
    /// </summary>
    string InstallationPath;
    public Disk(string path)
    {
      InstallationPath = path;
    }
    /// <summary>
    /// This field initializer runs for both constructors. The path constructor keeps this new
    /// Business, whose Packages feed the size calculations, while the other constructor replaces
    /// it.
    /// </summary>
    Business businessobj = new Business();

    string _drivername;
    /// <summary>
    /// The getter always recomputes from GetSystemDriverName, so a value assigned through the
    /// setter is overwritten on the next read.
    /// </summary>
    public string DriverName
    {
      get
      {
        _drivername = GetSystemDriverName();
        return _drivername;
      }
      set
      {
        _drivername = value;
      }
    }

    public Disk(Business businessObj)
    {
      businessobj = businessObj;
    }

    /// <summary>
    /// Example: "D:\Apps\Tool" gives "D:\", and with no path a SystemDrive of "C:" gives "C:\". A
    /// relative path has an empty root and a UNC path a root like \\server\share; neither matches a
    /// drive name in the space methods.
    /// </summary>
    public string GetSystemDriverName()
    {
      if (!string.IsNullOrEmpty(InstallationPath))
        return Path.GetPathRoot(InstallationPath);
      return Environment.GetEnvironmentVariable("SystemDrive").ToString() + "\\";
    }

    string _totalfreespace;
    public string TotalFreeSpace
    {
      get
      {
        _totalfreespace = GetTotalFreeSpace();
        return _totalfreespace;
      }
    }

    /// <summary>
    /// Converts free bytes to gibibytes, rounded to one decimal and formatted with the current
    /// culture; for example, 1,610,612,736 bytes gives 1.5. An unready or unmatched drive, or a
    /// SystemException, yields an empty string. TotalFreeSpace ignores per-user disk quotas.
    /// </summary>
    public string GetTotalFreeSpace()
    {
      try
      {
        DriveInfo[] AllDriveInfo = DriveInfo.GetDrives();

        foreach (var AllDrive in AllDriveInfo)
        {
          // DriveInfo.Name has the form "C:\". Name and DriverName are compared without regard
          // to case, so a root such as "d:\" also matches.
          if (AllDrive.IsReady && AllDrive.Name.Equals(DriverName, StringComparison.OrdinalIgnoreCase))
          {
            return Convert.ToString(Math.Round((decimal)AllDrive.TotalFreeSpace / (decimal)(1024 * 1024 * 1024), 1));
          }
        }
      }
      catch (SystemException)
      {
      }

      return string.Empty;
    }

    /// <summary>
    /// Integer division truncates, so 1,610,612,736 bytes gives 1536. A result of 0 also stands for
    /// a missing drive or an error, so it cannot be told apart from a full drive.
    /// </summary>
    public long GetTotalFreeSpaceInMByte()
    {
      try
      {
        DriveInfo[] AllDriveInfo = DriveInfo.GetDrives();

        foreach (var AllDrive in AllDriveInfo)
        {
          if (AllDrive.IsReady && AllDrive.Name.Equals(DriverName, StringComparison.OrdinalIgnoreCase))
          {
            return AllDrive.TotalFreeSpace / (1024 * 1024);
          }
        }
      }
      catch (SystemException)
      {
      }

      return 0;
    }

    /// <summary>
    /// Only the drive name is upper-cased, not the argument, so callers must pass the upper-case
    /// form such as "C:\". There is no catch here, so a DriveInfo exception reaches the caller.
    /// </summary>
    public string GetTotalSpace(string drivername)
    {
      DriveInfo[] AllDriveInfo = DriveInfo.GetDrives();

      foreach (var AllDrive in AllDriveInfo)
      {
        if (AllDrive.IsReady && AllDrive.Name.ToUpper().Equals(drivername))
        {
          return Convert.ToString(Math.Round((decimal)AllDrive.TotalSize / (decimal)(1024 * 1024 * 1024), 1));
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Starts from a 260 MB reserve (260 × 1,048,576 = 272,629,760 bytes) and adds the
    /// InstalledSize of each package with Install == 1 except NetFx45Redist, treating the sizes as
    /// bytes. With nothing added the result is "0"; otherwise it is megabytes, reserve included,
    /// rounded to one decimal. Example: one 52,428,800-byte package gives 325,058,560 bytes, shown
    /// as 310.
    /// </summary>
    public string CalculateRequiredSpaceforSelectedPackages()
    {
      double spaceRequired = 272629760;//Some reserve space 260 MB
      foreach (var package in businessobj.Packages)
      {
        if (package.Install == 1 && package.Id.ToString() != "NetFx45Redist")
        {
          spaceRequired = spaceRequired + package.InstalledSize;
        }
      }
      if (spaceRequired <= 272629760)
      {
        return Convert.ToString(0);
      }
      return Convert.ToString(Math.Round(spaceRequired / (1024 * 1024), 1));
    }

    /// <summary>
    /// Same sum as the string version, but returned unrounded as a double. A result of 0 again
    /// means nothing was selected beyond the reserve, so the reserve alone is never reported.
    /// </summary>
    public double CalculateRequiredSpaceforSelectedPackagesInMByte()
    {
        double spaceRequired = 272629760;//Some reserve space 260 MB
        foreach (var package in businessobj.Packages)
          {
              if (package.Install == 1 && package.Id.ToString() != "NetFx45Redist")
              {
                  spaceRequired = spaceRequired + package.InstalledSize;
              }
          }
        if (spaceRequired <= 272629760)
        {
            return 0;
        }
        return spaceRequired / (1024 * 1024);
    }
  }
}
