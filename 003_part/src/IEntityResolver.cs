/// <summary>
/// Declares callbacks for resolving entities from two or four strings, marking entity and DTD
/// boundaries, and decoding a string.
/// </summary>
public interface IEntityResolver
{
    string ResolveEntity(string str1, string str2, string str3, string str4);

    string ResolveEntity(string str1, string str2);

    void StartEntity(string str);

    void EndEntity(string str);

    void StartDTD(string str1, string str2, string str3);

    void EndDTD();

    string FMDecodeString(string str);
}
