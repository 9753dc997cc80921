namespace meedit60
{
  /// <summary>
  /// The AddField option codes under the names AddDeleteField reads them by; each has the value
  /// of the façade's constant with the same meaning.
  /// </summary>
  internal enum meToken
  {
    fieldadd = meedit60.DEFAULT,
    fieldaddafter = meedit60.INSERT_LAST,
    batchfieldadd = meedit60.ADD_IF_NOT_PRESENT,
    addafterbeginswith = meedit60.ADD_IF_PRESENT,
    field_add_dedup = meedit60.ADD_IF_NOT_DUPLICATE
  }
}
