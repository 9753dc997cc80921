// Placeholder until its own issue writes the real class.
namespace melinked_data.resolve_element
{
  public class LinkResolverService
  {
  }
}
