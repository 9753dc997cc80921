namespace melinked_data.resolve_element
{
  /// <summary>
  /// A vocabulary service of the linked-data rules file: its name, the address of the service and
  /// the query that asks it for a label ({0} is the escaped label), relative to that address.
  /// </summary>
  public class LinkResolverService
  {
    public string Name { get; set; }
    public string Url { get; set; }
    public string Query { get; set; }
  }
}
