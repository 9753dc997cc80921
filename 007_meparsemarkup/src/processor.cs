/*
 * Declares the event-handler signature used to report a processed record.
 */
using System;
using System.Xml.Serialization;



namespace meparsemarkup
{
    public delegate void ProcessedRecord(object sender, EventArgs e);
}
