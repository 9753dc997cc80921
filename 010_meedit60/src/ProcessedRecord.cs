using System;

namespace meedit60
{
  /// <summary>
  /// Signature of the façade's UpdateStatus event, raised as records are processed.
  /// </summary>
  public delegate void ProcessedRecord(object sender, EventArgs e);
}
