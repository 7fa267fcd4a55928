namespace Alvovio.GIR.GIRObjects {
  /// <summary>
  /// Values are numbered implicitly from 0, so adding entries in the middle would shift them.
  /// </summary>
  public enum SharePointServerType: byte {
    Type2003,
    Type2007,
    Type2009
  } // Enum SharePointServerType
} // Namespace Alvovio.GIR.GIRObjects
