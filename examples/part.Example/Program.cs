using System;

// Usage: part.Example <map or topic> <log file> <topic> <file#topic[/element]>
// Does the host's part: registers a handler, then asks for the three jobs.
public class Program
{
    /// <summary>The host's handler: paths are taken as they are and no entity is resolved.</summary>
    public class Handler : IEntityResolver
    {
        public virtual string ResolveEntity(string name, string publicId, string baseUri, string systemId) => null;
        public string ResolveEntity(string publicId, string systemId) => null;
        public void StartEntity(string name) { }
        public void EndEntity(string name) { }
        public void StartDTD(string name, string publicId, string systemId) { }
        public void EndDTD() { }
        public string FMDecodeString(string path) => path;
    }

    static void Main(string[] args)
    {
        XPEJavaLayer layer = XPEJavaLayer.GetInstance();
        layer.SetFMXPEJavaHandler(new Handler());
        foreach (XPEDependencyNode node in layer.GetXmlDependencyList(args[0], args[1], 16))
            Console.WriteLine(node.getFilePath() + "\telemType " + node.getElemType() + "\tfileType " + node.getFileType());
        java.util.Map info = layer.GetXmlDocElementsInfo(args[2], args[1], false);
        // A missing or broken file gives no map; the error is in the log.
        if (info == null)
            Console.WriteLine("no element info for " + args[2] + ", see " + args[1]);
        else
            for (java.util.Iterator entries = info.entrySet().iterator(); entries.hasNext();)
                foreach (ElementInfo element in (java.util.List)((java.util.Map.Entry)entries.next()).getValue())
                    Console.WriteLine(element.getName() + "\t" + element.getId() + "\t" + element.getText().Trim());
        Pair text = layer.GetHrefElementText(args[2], args[3]);
        Console.WriteLine("[" + text.getFirst() + "] " + text.getSecond());
    }
}
