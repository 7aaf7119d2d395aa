/*
 * Flags for InitTables; UserInterfaceOnly skips loading xml sub-columns.
 */
using System;

namespace Alsavia.SQL.Metadata
{
  [Flags]
  public enum MetadataOptions
  {
    None = 0,
    UserInterfaceOnly = 1
  }
}
