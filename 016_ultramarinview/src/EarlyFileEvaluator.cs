using Saxon.Api;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Diagnostics;
using UglyToad.PdfPig;

namespace ultramarinview
{
    class EarlyFileEvaluator
    {
        /// <summary>
        /// Gates the PDF branch of the path constructor together with the .pdf extension check; it
        /// starts out true.
        /// </summary>
        private bool first4BytesArePdfMagicBytes = true;
        /// <summary>
        /// Searched for as a substring in the text of any element whose qualified name ends in :ID
        /// or :CustomizationID; a hit sets couldBeEN16931.
        /// </summary>
        private readonly string m_ZUGFERD_PDF_INNER_XML_LEGITIMATE_EN16931_CUSTOMIZATION_ID = "cen.eu:en16931";
        /// <summary>
        /// Searched for the same way as the EN16931 value; a hit anywhere in the identifier text
        /// sets isReallyXRechnung.
        /// </summary>
        private readonly string m_XRECHNUNG_INNER_XML_LEGITIMATE_XRECHNUNG_CUSTOMIZATION_ID_SUBSTRING = ":xrechnung";
        /// <summary>
        /// Embedded PDF file names accepted as the invoice XML, compared after lower-casing the
        /// embedded name, so Factur-X.XML also matches; every other embedded file is counted as a
        /// non-XML attachment.
        /// </summary>
        private readonly string m_ZUGFERD_20_PDF_INNER_XML_LEGITIMATE_FILENAME = "zugferd-invoice.xml";
        private readonly string m_ZUGFERD_21_PDF_INNER_XML_LEGITIMATE_FILENAME = "factur-x.xml";

        /// <summary>
        /// Public and written in several places: the parse clears it at its start and sets it true
        /// only after the reader reaches the end without an exception, while the stream constructor
        /// sets it true without parsing.
        /// </summary>
        public bool wellformed;
        /// <summary>
        /// Set when any element name contains AccountingSupplierParty; the parse clears it again at
        /// the end when a credit note was also detected, so credit notes are not sent through the
        /// invoice transformation.
        /// </summary>
        private bool couldBeUBL_invoice;
        /// <summary>
        /// Set when text inside the first CreditNoteTypeCode element contains 381; unlike the
        /// invoice and CII flags, the parse does not reset it at its start.
        /// </summary>
        private bool couldBeUBL_creditnote;
        /// <summary>
        /// Set when any element name contains SellerTradeParty; besides choosing the CII
        /// transformation it switches every attachment helper between the
        /// ram:AdditionalReferencedDocument and the cac:AdditionalDocumentReference XPath.
        /// </summary>
        private bool couldBeCII_invoice;
        /// <summary>
        /// Means only that the first transformation in evaluate finished without an exception; the
        /// identifier-based check is kept separately in isReallyXRechnung.
        /// </summary>
        private bool couldBeXRechnung;
        private bool isReallyXRechnung;
        /// <summary>
        /// Set as soon as the PDF branch starts, before the PDF is opened, so it stays true when
        /// reading the PDF fails.
        /// </summary>
        private bool couldBePdf;
        private bool couldBeEN16931;
        private bool IDfollowUp; // remember if the next XMLText is expected to be the value for an XML element ID or CustomizationID
        /// <summary>
        /// The three reported exceptions hold failures that were caught and not rethrown, so
        /// callers can tell why a flag stayed false after the constructor returned normally.
        /// </summary>
        private Exception m_Reported_WellFormedException;
        private Exception m_Reported_XRechnungException;
        private Exception m_Reported_PdfException;
        /// <summary>
        /// Holds the warm-up transformation result; evaluate sets it to null when no syntax flag
        /// matched, and the file-based transformations leave it untouched.
        /// </summary>
        private MemoryStream m_MemStream;
        /// <summary>
        /// Receives the bytes of the single accepted XML attachment in evaluatePDF;
        /// transformPdfAttachmentsIntoXmlAttachments resets the field, which does not affect the
        /// stream the constructor already holds in a local.
        /// </summary>
        private MemoryStream m_PdfXmlAttachmentMemStream;

         /// <summary>
         /// These values start empty and are filled by store_XR_unified_attributes from the
         /// intermediate XML; most are overwritten by the last matching text, while the invoice
         /// note and the Skonto terms collect every match, each followed by a space.
         /// </summary>
         string m_BT_83_Remittance_information = "";
         string m_BT_84_Payment_account_identifier = "";
         string m_BT_85_Payment_account_name = "";
         string m_BT_115_Amount_due_for_payment = "";
         string m_BT_20_Payment_terms = "";
         string m_BT_9_Payment_due_date = "";
         string m_BT_86_Payment_service_provider_identifier = "";
         string m_BT_1_Invoice_number = "";
         string m_BT_22_Invoice_note = "";
         string m_BT_20_Skonto_Payment_terms = "";

        /// <summary>
        /// File names of embedded attachments, filled by transformPdfAttachmentsIntoXmlAttachments
        /// and readNonPDFStream2parsePdfAttachmentsintoInternalList and searched by
        /// isAttachmentFilename; after a PDF insertion both fill it from the same elements, so
        /// names can appear twice, which does not change the search result.
        /// </summary>
        List<string> m_AttachmentList = new List<string>();

        /// <summary>
        /// Created once in the path constructor and reused by every transformation of the instance;
        /// the stream constructor sets it to null.
        /// </summary>
        string m_IntermediateFileName;
        /// <summary>
        /// Counted by the parse: elements whose name contains AttachmentBinaryObject, the ones that
        /// carry the file content inline.
        /// </summary>
        int m_iNrOfOriginalXmlAttachmentElementsWithFullCOntent;
        /// <summary>
        /// Counted by the parse: elements whose name contains AdditionalReferencedDocument, whether
        /// or not they carry content.
        /// </summary>
        int m_iNrOfOriginalXmlAttachmentElements;
        /// <summary>
        /// Set by evaluatePDF: embedded PDF files whose name is not one of the two accepted XML
        /// names; the PDF insertion in the constructor requires it to equal the element count.
        /// </summary>
        int m_iCountOfZugferdNonXmlFilesFound;
        /// <summary>
        /// Shared by all instances and stepped after each name is built; the first name uses
        /// Int64.MaxValue, and in the default unchecked context the next increment wraps to
        /// Int64.MinValue.
        /// </summary>
        static Int64 m_IntermediateFileCounter = Int64.MaxValue;
        /// <summary>
        /// Prefix text in front of the first prefixed AdditionalReferencedDocument element name,
        /// e.g. ram:AdditionalReferencedDocument gives ram:; it is kept across parses because it is
        /// only assigned while still null.
        /// </summary>
        string m_XmlNameSpacePrefixForXmlElementAdditionalReferencedDocument;
        /// <summary>
        /// Stored for callers through the setter and getter below; no evaluation step in this class
        /// reads it.
        /// </summary>
        bool m_bSecondXslTransformationWasSuccessful;
        /// <summary>
        /// Returns the text after the last dot, or an empty string when there is no dot or the dot
        /// is the last character: report.final.pdf gives pdf, while readme and name. both give an
        /// empty string.
        /// </summary>
        private  static string getFilenameOnlyExtension(string p_FileName)
        {
            string rv = "";

            int ixOfLastDot = p_FileName.LastIndexOf('.');//"filename.extension" <=> "...Dot.e"

            if (ixOfLastDot != -1 && ixOfLastDot < p_FileName.Length - 1)
            {
                rv = p_FileName.Substring(ixOfLastDot + 1);//"Data"
            }

            return rv;
        }

        /// <summary>
        /// Returns the text before the last dot under the same rule as getFilenameOnlyExtension, so
        /// a name without a usable extension yields an empty string rather than itself:
        /// report.final.pdf gives report.final, readme gives an empty string.
        /// </summary>
        public static string getFilenameWithoutExtension(string p_FileName)
        {
            string rv = "";

            int ixOfLastDot = p_FileName.LastIndexOf('.');//"filename.extension" <=> "...Dot.e"

            if (ixOfLastDot != -1 && ixOfLastDot < p_FileName.Length - 1)
            {
                rv = p_FileName.Substring(0, ixOfLastDot);//"Data"
            }

            return rv;
        }

        /// <summary>
        /// Matches a candidate against the collected attachment names by stem containment plus
        /// equal extension, both case-sensitive: with invoice.pdf in the list, tmp_invoice_1.pdf
        /// matches and invoice.PDF does not. A list entry without an extension has an empty stem,
        /// which every candidate contains, so it matches any candidate that also has no extension.
        /// </summary>
        public bool isAttachmentFilename(string p_FileName)
        {
            // Logs the candidate against every entry before the real search; it has no effect on
            // the result.
            foreach (var filename in m_AttachmentList)
            {
                LocalLogger.log("isAttachmentFilename " + getFilenameWithoutExtension(p_FileName) + " with Extension " + getFilenameOnlyExtension(p_FileName) + " in this list of attachments = " + filename);
            }

            foreach (var filename in m_AttachmentList)
            {
                // getFilenameWithoutExtension returns null-safe strings, and null entries in the
                // list are skipped. Null entries are possible because
                // getXmlAttachmentFileName can return null and its result is added to the list.
                if (filename != null && getFilenameWithoutExtension(p_FileName).Contains(getFilenameWithoutExtension(filename)))
                {
                    // The stem test alone is loose, so the extensions must also be equal before a
                    // match is reported.
                    if (getFilenameOnlyExtension(p_FileName) == getFilenameOnlyExtension(filename))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Plain setter; the flag is only stored here for whoever reads it through
        /// getSecondXslTransformationWasSuccessful.
        /// </summary>
        public void setSecondXslTransformationWasSuccessful(bool p_Success)
        {
            m_bSecondXslTransformationWasSuccessful = p_Success;
        }
        public bool getSecondXslTransformationWasSuccessful()
        {
            return m_bSecondXslTransformationWasSuccessful; 
        }

        /// <summary>
        /// The BT getters return whatever store_XR_unified_attributes stored, or an empty string
        /// when no transformation succeeded or its output held no matching element.
        /// </summary>
        public string getBT_83_Remittance_information()
        {
            return m_BT_83_Remittance_information; 
        }
        public string getBT_84_Payment_account_identifier()
        {
            return m_BT_84_Payment_account_identifier;
        }

        public string getBT_85_Payment_account_name()
        {
            return m_BT_85_Payment_account_name;
        }

        public string get115_Amount_due_for_payment()
        {
            return m_BT_115_Amount_due_for_payment;
        }

        public string getBT_20_Payment_terms()
        {
            return m_BT_20_Payment_terms;
        }
        public string getBT_9_Payment_due_date()
        {
            return m_BT_9_Payment_due_date;
        }
        public string getBT_86_Payment_service_provider_identifier()
        {
            return m_BT_86_Payment_service_provider_identifier;
        }
        public string getBT_1_Invoice_number()
        {
            return m_BT_1_Invoice_number;
        }
        public string getBT_22_Invoice_note()
        {
            return m_BT_22_Invoice_note;
        }
        public string getBT_20_Skonto_Payment_terms()
        {
            return m_BT_20_Skonto_Payment_terms;
        }


        /// <summary>
        /// Runs the whole evaluation for a file path; a CyberRiskException leaves the constructor,
        /// while other failures are recorded and the instance is still created with its flags as
        /// they stood when the failure happened.
        /// </summary>
        public EarlyFileEvaluator(string pFilePath)
        {
            // The temp name is fixed before branching, so every path-built instance has one even
            // when no transformation writes the file.
            createIntermediateFileNameOnce();
            // Only the lower-cased extension decides between the PDF and the XML path; the content
            // is not inspected here.
            if (pFilePath.ToLower().EndsWith(".pdf"))
            {
                if (first4BytesArePdfMagicBytes)
                {
                    try
                    {
                        this.couldBePdf = true;
                        MemoryStream xmlAttachment = evaluatePDF(pFilePath);
                        // evaluatePDF returns null when the PDF has no embedded files or when the
                        // number of accepted XML names is not exactly one, e.g. a PDF carrying
                        // both zugferd-invoice.xml and factur-x.xml.
                        if (xmlAttachment == null)
                        {
                            // This lands in the general catch below, so a PDF without invoice XML
                            // ends with couldBePdf true and the exception available from
                            // getReportedPdfException.
                            throw new Exception("PDF files without xml attachments are no e-invoices");
                        }
                        LocalLogger.log("PDF xml attachment stream has " + xmlAttachment.Length + " bytes.");

                        // Decoded as UTF-8, which takes the string to the XML reader. A leading byte
                        // order mark, if present, is removed from the string.
                        String contentOfPdfXmlAttachment = new UTF8Encoding(true).GetString(xmlAttachment.ToArray()).TrimStart('\uFEFF');
                        LocalLogger.log("PDF xml attachment string has " + contentOfPdfXmlAttachment.Length + " unicode chars.");

                        // Parsing the string sets the syntax flags and attachment counts that the
                        // insertion test and the attachment helpers depend on; parse errors are
                        // kept inside, and only a CyberRiskException escapes to the catch below.
                        var reader = XmlReader.Create(new StringReader(contentOfPdfXmlAttachment));
                        this.parseFileAsXMLToCheckXml(reader);

                        LocalLogger.log("INSERT-Action NrOfOriginalXmlAttachmentElementsWithFullCOntent = " + m_iNrOfOriginalXmlAttachmentElementsWithFullCOntent);
                        LocalLogger.log("INSERT-Action NrOfOriginalXmlAttachmentElements = " + m_iNrOfOriginalXmlAttachmentElements);
                        LocalLogger.log("INSERT-Action CountOfZugferdNonXmlFilesFound = " + m_iCountOfZugferdNonXmlFilesFound);

                        MemoryStream internalAttachmentFilePathStream = null;
                        // Insertion happens only when the XML references attachments but none
                        // carries content and the counts agree: two AdditionalReferencedDocument
                        // elements without AttachmentBinaryObject and two non-XML embedded files
                        // qualify, while three embedded files, or one inline attachment, leave the
                        // XML as it is.
                        if (m_iNrOfOriginalXmlAttachmentElementsWithFullCOntent == 0 && m_iCountOfZugferdNonXmlFilesFound > 0 && m_iNrOfOriginalXmlAttachmentElements>0 && m_iCountOfZugferdNonXmlFilesFound == m_iNrOfOriginalXmlAttachmentElements)
                        {
                            LocalLogger.log("INSERT-Action started.");
                            XmlDocument nonPdfEInvoiceAsXmlDocumentWithoutAttachments = new XmlDocument();
                            // The XML is loaded again from the string because the reader used for
                            // the check has already been consumed.
                            nonPdfEInvoiceAsXmlDocumentWithoutAttachments.Load(XmlReader.Create(new StringReader(contentOfPdfXmlAttachment)));

                            transformPdfAttachmentsIntoXmlAttachments(pFilePath, ref nonPdfEInvoiceAsXmlDocumentWithoutAttachments);

                            // The extended document is saved into two streams because evaluate
                            // consumes one and the DOM for the attachment list is loaded from the
                            // other; both start with the same bytes.
                            xmlAttachment = new MemoryStream(10000);
                            nonPdfEInvoiceAsXmlDocumentWithoutAttachments.Save(xmlAttachment);

                            internalAttachmentFilePathStream = new MemoryStream(10000);
                            nonPdfEInvoiceAsXmlDocumentWithoutAttachments.Save(internalAttachmentFilePathStream);
                            // Save leaves the stream at its end, so the position goes back to 0
                            // before XmlReader reads it.
                            internalAttachmentFilePathStream.Position = 0;

                        }
                        // Reset in both cases: evaluatePDF's byte-wise writes and Save both leave
                        // the position at the end, and the XSLT would otherwise see an empty
                        // input.
                        xmlAttachment.Position = 0;
                        // Runs the first transformation on the effective XML, the extended one if
                        // insertion happened, otherwise the attachment exactly as embedded.
                        this.evaluate(xmlAttachment);

                        // Builds a DOM of the same effective XML to collect attachment names, so
                        // names inserted from the PDF are listed as well.
                        XmlDocument internaltAttachmentIfPdfIsAsXmlDocument = new XmlDocument();
                        if (internalAttachmentFilePathStream != null)
                        {
                            internaltAttachmentIfPdfIsAsXmlDocument.Load(XmlReader.Create(internalAttachmentFilePathStream));
                        }
                        else
                        {
                            internaltAttachmentIfPdfIsAsXmlDocument.Load(XmlReader.Create(new StringReader(contentOfPdfXmlAttachment)));
                        }

                        readNonPDFStream2parsePdfAttachmentsintoInternalList(internaltAttachmentIfPdfIsAsXmlDocument);
                    }
                    catch (CyberRiskException cre)
                    {
                        LocalLogger.log("Parsing PDF as ZUGFERD or FACTUR-X failed due to cyber risk:\n" + cre);
                        m_Reported_PdfException = cre;
                        throw cre;
                    }
                    catch (Exception ex)
                    {
                        LocalLogger.log("Parsing PDF as ZUGFERD or FACTUR-X failed:\n" + ex);
                        m_Reported_PdfException = ex;
                    }
                }
            }
            else
            {
                // Normal XML expected - not PDF
                this.parseFileAsXMLToCheckXml(pFilePath);
                // A non-XML file returns here with every syntax flag false, no intermediate file,
                // an empty attachment list and no reported XRechnung exception.
                if (!isFileWellFormedXml())
                {
                    LocalLogger.log("The NON-PDF-File is not wellformed (could be any other file). We remain silent due to post processing.");
                    return;
                }
                // evaluate receives a fresh stream on the file, since the parse consumed its own
                // reader.
                this.evaluate(File.OpenRead(pFilePath));
                XmlDocument internalAttachmentFileIfItIsAElInvoiceNotInPDFAsXmlDocument = new XmlDocument();
                // A second read of the file gives the DOM from which the attachment names are
                // collected.
                internalAttachmentFileIfItIsAElInvoiceNotInPDFAsXmlDocument.Load(XmlReader.Create(File.OpenRead(pFilePath)));
                this.readNonPDFStream2parsePdfAttachmentsintoInternalList(internalAttachmentFileIfItIsAElInvoiceNotInPDFAsXmlDocument);
            }
        }

        /// <summary>
        /// Builds an instance from a stream without reading a path: no temp name is created, and
        /// the well-formedness and syntax flags are assigned directly instead of parsed.
        /// </summary>
        public EarlyFileEvaluator(Stream pFileStream)
        {
            m_IntermediateFileName = null;
            this.wellformed = true;
            this.couldBeUBL_invoice = true;
            // A result from this step stays in memory in m_MemStream and is read through
            // getIntermediateXSLTMemStream.
            evaluate_the_cii_warmup_file(pFileStream);
        }

        /// <summary>
        /// Opens the PDF with PdfPig, rejects versions below 1.4, sorts the embedded files into
        /// accepted XML names and others, and copies the single accepted one into memory; it also
        /// resets and fills m_iCountOfZugferdNonXmlFilesFound, which the constructor's insertion
        /// test reads.
        /// </summary>
        private MemoryStream evaluatePDF(string pFilePath)
        {
            m_iCountOfZugferdNonXmlFilesFound = 0;
            m_PdfXmlAttachmentMemStream = null;

            // The using block closes the PDF before returning; the bytes needed later are already
            // copied into the memory stream.
            using (PdfDocument document = PdfDocument.Open(pFilePath, null))
            {

                int iNrOfPdfPages = document.NumberOfPages;
                LocalLogger.log("PDF has " + iNrOfPdfPages + " pages.");
                LocalLogger.log("PDF has version " + document.Version);

                // Version 1.3 is rejected with an exception, 1.4 and above go on; the exception
                // reaches the constructor's general catch.
                if (document.Version < 1.4)
                {
                    LocalLogger.log("PDF version " + document.Version + " cannot be a ZUGFERD.");
                    throw new Exception("Wrong filetype: Will not open PDF version " + document.Version + " as ZUGFERD, this PDF version cannot be a ZUGFERD.");
                }

                System.Collections.Generic.IReadOnlyList<UglyToad.PdfPig.Content.EmbeddedFile> listOfEmbeddedPdfFiles;
                // When the library reports no embedded files or an empty list, nothing is copied
                // and the method returns null with the non-XML count at 0.
                if (document.Advanced.TryGetEmbeddedFiles(out listOfEmbeddedPdfFiles) && listOfEmbeddedPdfFiles.Count > 0)
                {
                    LocalLogger.log("PDF has " + listOfEmbeddedPdfFiles.Count + " attachments.");

                    int iListIndex = 0;
                    int iCountOfZugferdXmlFilesFound = 0;
                    int iListIndex_Of_ZugferdXmlFile_Found = 0;
                    foreach (UglyToad.PdfPig.Content.EmbeddedFile embeddedFile in listOfEmbeddedPdfFiles)
                    {
                        LocalLogger.log("PDF attachment #" + iListIndex + " name = " + embeddedFile.Name);

                        // The non-short-circuit | evaluates both comparisons but gives the same
                        // result as ||.
                        if (embeddedFile.Name.ToLower().Equals(m_ZUGFERD_20_PDF_INNER_XML_LEGITIMATE_FILENAME) | embeddedFile.Name.ToLower().Equals(m_ZUGFERD_21_PDF_INNER_XML_LEGITIMATE_FILENAME))
                        {
                            iCountOfZugferdXmlFilesFound++;
                            // Only the index of the last accepted file is kept, which is enough
                            // because it is used only when exactly one was found.
                            iListIndex_Of_ZugferdXmlFile_Found = iListIndex;
                        }
                        else 
                        {
                            m_iCountOfZugferdNonXmlFilesFound++;
                        }
                        iListIndex++;
                    }
                    LocalLogger.log("PDF has " + iCountOfZugferdXmlFilesFound + " ZugFerd XML attachments (expected: 1 or 0).");

                    // Zero, two or more accepted files leave the result null, so an ambiguous PDF
                    // is not treated as an invoice.
                    if (iCountOfZugferdXmlFilesFound == 1)
                    {
                        LocalLogger.log("Reading ZugFerd XML attachment.");
                        // 10000 is only the starting capacity; the stream grows as bytes are
                        // written.
                        m_PdfXmlAttachmentMemStream = new MemoryStream(10000);
                        // Bytes is copied one byte at a time into the stream, which leaves its
                        // position at the end.
                        var enumerator = listOfEmbeddedPdfFiles[iListIndex_Of_ZugferdXmlFile_Found].Bytes.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            byte aByteOfStream = enumerator.Current;
                            m_PdfXmlAttachmentMemStream.WriteByte(aByteOfStream);
                        }
                        LocalLogger.log("Reading ZugFerd XML attachment with " + m_PdfXmlAttachmentMemStream.Length + " [bytes].");
                    }
                }
            }
          
            // Null unless exactly one accepted XML file was found.
            return m_PdfXmlAttachmentMemStream;
        }




        /// <summary>
        /// Rebuilds the attachment list of the XML from the PDF itself: every
        /// ram:AdditionalReferencedDocument is removed, then each embedded file other than the
        /// accepted XML names is read, base64-encoded and appended as a new element, and the names
        /// of the resulting elements are added to m_AttachmentList.
        /// </summary>
        private void transformPdfAttachmentsIntoXmlAttachments(string pFilePath, ref XmlDocument p_Doc2BeExtended)
        {
            m_PdfXmlAttachmentMemStream = null;

            // The PDF is opened a second time because evaluatePDF has already closed its copy.
            using (PdfDocument document = PdfDocument.Open(pFilePath, null))
            {

                int iNrOfPdfPages = document.NumberOfPages;
                LocalLogger.log("PDF has " + iNrOfPdfPages + " pages.");
                LocalLogger.log("PDF has version " + document.Version);

                System.Collections.Generic.IReadOnlyList<UglyToad.PdfPig.Content.EmbeddedFile> listOfEmbeddedPdfFiles;
                if (document.Advanced.TryGetEmbeddedFiles(out listOfEmbeddedPdfFiles) && listOfEmbeddedPdfFiles.Count > 0)
                {
                    LocalLogger.log("PDF has " + listOfEmbeddedPdfFiles.Count + " attachments.");

                    // doc refers to the same XmlDocument as p_Doc2BeExtended, so counts taken
                    // through doc reflect the insertions made through the parameter.
                    XmlDocument doc = p_Doc2BeExtended;
                    LocalLogger.log("XML has " + getNumberOfXmlAttachmentNodes(ref doc) + " initial attachment nodes.");
                    // Deletion comes first so the result holds only the regenerated elements; the
                    // counting helpers follow couldBeCII_invoice, while deletion and insertion
                    // always use the ram namespace.
                    deleteXmlAttachmentNodes(ref doc);
                    LocalLogger.log("XML attachment nodes deleted.");
                    LocalLogger.log("XML has " + getNumberOfXmlAttachmentNodes(ref doc) + " attachment nodes after deletion.");
                    LocalLogger.log("XML attachment nodes inserted.");
                    LocalLogger.log("XML has " + getNumberOfXmlAttachmentNodes(ref doc) + " attachment nodes after insert.");

                    int iListIndex = 0;
                    int iCountOfInsertedXmlAttachments = 0;
                    foreach (UglyToad.PdfPig.Content.EmbeddedFile embeddedFile in listOfEmbeddedPdfFiles)
                    {
                        LocalLogger.log("PDF attachment #" + iListIndex + " name = " + embeddedFile.Name);
                        // Every embedded file is checked, including the accepted XML names, and
                        // the first risky name throws a CyberRiskException that the constructor
                        // rethrows.
                        if (
                            FileManager.Attachment_is_a_CyberRisk(embeddedFile.Name)
                            )
                            {
                                throw (new CyberRiskException(FileManager.iCEN_RECHNUNG_CONTAINS_ATTACHMENT_WITH_CYBER_RISK,"Fehler 620: Die CEN-Rechnung wird nicht angezeigt, da folgender Anhang aufgrund der Dateiendung ein Sicherheitsrisiko darstellen kann: " + embeddedFile.Name));
                            }
                        // The accepted XML files are the invoice itself and are not turned into
                        // attachments.
                        if (!(embeddedFile.Name.ToLower().Equals(m_ZUGFERD_20_PDF_INNER_XML_LEGITIMATE_FILENAME) | embeddedFile.Name.ToLower().Equals(m_ZUGFERD_21_PDF_INNER_XML_LEGITIMATE_FILENAME)))
                        {
                            LocalLogger.log("Reading ZugFerd  attachment.");
                            MemoryStream bytesOfAttachment = new MemoryStream(10000);
                            var enumerator = embeddedFile.Bytes.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                byte aByteOfStream = enumerator.Current;
                                bytesOfAttachment.WriteByte(aByteOfStream);
                            }
                            LocalLogger.log("Did read ZugFerd XML attachment with " + bytesOfAttachment.Length + " [bytes].");
                            // Base64 turns each 3 bytes into 4 characters, padded up, so a 10-byte
                            // file becomes 16 characters.
                            String content = Convert.ToBase64String(bytesOfAttachment.ToArray());
                            LocalLogger.log("transformed ZugFerd  attachment " + embeddedFile.Name + " into base64 of length " + content.Length);
                            insertXmlAttachmentNodes(ref p_Doc2BeExtended, embeddedFile.Name, content);
                            iCountOfInsertedXmlAttachments++;
                        }
                        

                    }
                    LocalLogger.log("Inserted " + iCountOfInsertedXmlAttachments + " PDF attachments into the XML document tree.");
                    LocalLogger.log("XML has " + getNumberOfXmlAttachmentNodes(ref doc) + "  attachment nodes.");
                    // The count is re-evaluated on every iteration; when couldBeCII_invoice is
                    // set, the names read here come from ram:Name, which insertXmlAttachmentNodes
                    // fills with the embedded file name.
                    for (int i = 0; i < getNumberOfXmlAttachmentNodes(ref doc); i++)
                    {
                        LocalLogger.log("PDF attachment #" + i + ": " + getXmlAttachmentFileName(ref doc, i));
                        m_AttachmentList.Add(getXmlAttachmentFileName(ref doc, i));
                    }
                }
            }

        }


        /// <summary>
        /// Adds the file name of every attachment element that is not an external reference, taken
        /// from the filename attribute of its content element; external references are only logged.
        /// </summary>
        private void readNonPDFStream2parsePdfAttachmentsintoInternalList(XmlDocument p_Doc2Parsed)
        {
            XmlDocument doc = p_Doc2Parsed;
            LocalLogger.log("NonPdfAttachments: XML has " + getNumberOfXmlAttachmentNodes(ref doc) + "  attachment nodes.");
            // The index stays below the count from getNumberOfXmlAttachmentNodes, which uses the
            // same XPath as the lookups, so index i addresses the same element in every helper.
            for (int i = 0; i < getNumberOfXmlAttachmentNodes(ref doc); i++)
                {
                    if (isExternalAttachment(ref doc, i))
                    {
                        LocalLogger.log("NonPdfAttachments: XML attachment #" + i + ": is an external reference!");
                    }
                    else
                    {
                        LocalLogger.log("NonPdfAttachments: XML attachment #" + i + ": " + getXmlAttachmentFileName(ref doc, i));
                        LocalLogger.log("NonPdfAttachments: XML attachment #" + i + ": " + getXmlAttachmentReallyTheFileName(ref doc, i));
                        m_AttachmentList.Add(getXmlAttachmentReallyTheFileName(ref doc, i));
                    }
                }
        }



        /// <summary>
        /// The prefixes bound here belong to this XPath context only and match by namespace URI, so
        /// a document writing another prefix for the same namespace is still counted; // searches
        /// the whole document.
        /// </summary>
        private int getNumberOfXmlAttachmentNodes(ref XmlDocument p_Doc2BeExtended)
        {
            XmlNodeList xmlAttachmentNodes = null;

            var namespaceManager = new XmlNamespaceManager(p_Doc2BeExtended.NameTable);
            namespaceManager.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            namespaceManager.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");

            // Only couldBeCII_invoice decides the syntax here; any other document is counted with
            // the UBL element.
            if (isFileSupposedCIIinvoice())
            {
                xmlAttachmentNodes = p_Doc2BeExtended.DocumentElement.SelectNodes("//ram:AdditionalReferencedDocument", namespaceManager);
            }
            else
            {
                xmlAttachmentNodes = p_Doc2BeExtended.DocumentElement.SelectNodes("//cac:AdditionalDocumentReference", namespaceManager);
            }

            return xmlAttachmentNodes.Count;
        }


        /// <summary>
        /// Tells whether the attachment element at p_iIndex points outside the document: for CII, a
        /// child named ram:URIID whose text starts with http in any case; for UBL, a cac:Attachment
        /// child whose first child is cac:ExternalReference.
        /// </summary>
        private bool isExternalAttachment(ref XmlDocument p_Doc2BeExtended, int p_iIndex)
        {
            var namespaceManager = new XmlNamespaceManager(p_Doc2BeExtended.NameTable);
            namespaceManager.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            namespaceManager.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");


            if (isFileSupposedCIIinvoice())
            {
                XmlNodeList xmlAttachmentElementList = p_Doc2BeExtended.DocumentElement.SelectNodes("//ram:AdditionalReferencedDocument", namespaceManager);
                if (xmlAttachmentElementList != null)
                {
                    for (int i = 0; i < xmlAttachmentElementList.Count; i++)
                    {
                        if (xmlAttachmentElementList[p_iIndex].HasChildNodes)
                        {
                            XmlNodeList nodes = xmlAttachmentElementList[p_iIndex].ChildNodes;
                            foreach (XmlNode node in nodes)
                            {
                                // Unlike the XPath above, node.Name is the qualified name as
                                // written in the document, so this test needs the ram prefix
                                // literally; https addresses also start with http and count as
                                // external.
                                if (node.Name == "ram:URIID" && node.InnerText.ToLower().StartsWith("http"))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                XmlNodeList xmlAttachmentElementList = p_Doc2BeExtended.DocumentElement.SelectNodes("//cac:AdditionalDocumentReference", namespaceManager);
                if (xmlAttachmentElementList != null)
                {
                    for (int i = 0; i < xmlAttachmentElementList.Count; i++)
                    {
                        if (xmlAttachmentElementList[p_iIndex].HasChildNodes)
                        {
                            XmlNodeList nodes = xmlAttachmentElementList[p_iIndex].ChildNodes;
                            foreach (XmlNode node in nodes)
                            {
                                if (node.Name == "cac:Attachment")
                                {
                                    // Only the first child of cac:Attachment is compared.
                                    if (node.FirstChild.Name == "cac:ExternalReference")
                                    {
                                        return true;
                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Returns the display name of the attachment element at p_iIndex: the text of ram:Name for
        /// CII, the filename attribute of the first child of cac:Attachment for UBL, or null when
        /// the expected child is absent.
        /// </summary>
        private string getXmlAttachmentFileName(ref XmlDocument p_Doc2BeExtended, int p_iIndex)
        {
            var namespaceManager = new XmlNamespaceManager(p_Doc2BeExtended.NameTable);
            namespaceManager.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            namespaceManager.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");

            if (isFileSupposedCIIinvoice())
            {
                XmlNodeList xmlAttachmentElementList = p_Doc2BeExtended.DocumentElement.SelectNodes("//ram:AdditionalReferencedDocument", namespaceManager);
                if (xmlAttachmentElementList != null)
                {
                    for (int i = 0; i < xmlAttachmentElementList.Count; i++)
                    {
                        if (xmlAttachmentElementList[p_iIndex].HasChildNodes)
                        {
                            XmlNodeList nodes = xmlAttachmentElementList[p_iIndex].ChildNodes;
                            foreach (XmlNode node in nodes)
                            {
                                if (node.Name == "ram:Name")
                                {
                                    return node.InnerText;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                XmlNodeList xmlAttachmentElementList = p_Doc2BeExtended.DocumentElement.SelectNodes("//cac:AdditionalDocumentReference", namespaceManager);
                if (xmlAttachmentElementList != null)
                {
                    for (int i = 0; i < xmlAttachmentElementList.Count; i++)
                    {
                        if (xmlAttachmentElementList[p_iIndex].HasChildNodes)
                        {
                            XmlNodeList nodes = xmlAttachmentElementList[p_iIndex].ChildNodes;
                            foreach (XmlNode node in nodes)
                            {
                                if (node.Name == "cac:Attachment")
                                {
                                    
                                    return node.FirstChild.Attributes["filename"].Value;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Like getXmlAttachmentFileName, but for CII it reads the filename attribute of
        /// ram:AttachmentBinaryObject instead of ram:Name, so it names the file carried inline; the
        /// UBL case is the same.
        /// </summary>
        private string getXmlAttachmentReallyTheFileName(ref XmlDocument p_Doc2BeExtended, int p_iIndex)
        {
            var namespaceManager = new XmlNamespaceManager(p_Doc2BeExtended.NameTable);
            namespaceManager.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            namespaceManager.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");

            if (isFileSupposedCIIinvoice())
            {
                XmlNodeList xmlAttachmentElementList = p_Doc2BeExtended.DocumentElement.SelectNodes("//ram:AdditionalReferencedDocument", namespaceManager);
                if (xmlAttachmentElementList != null)
                {
                    for (int i = 0; i < xmlAttachmentElementList.Count; i++)
                    {
                        if (xmlAttachmentElementList[p_iIndex].HasChildNodes)
                        {
                            XmlNodeList nodes = xmlAttachmentElementList[p_iIndex].ChildNodes;
                            foreach (XmlNode node in nodes)
                            {
                                if (node.Name == "ram:AttachmentBinaryObject")
                                {
                                    return node.Attributes["filename"].Value;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                XmlNodeList xmlAttachmentElementList = p_Doc2BeExtended.DocumentElement.SelectNodes("//cac:AdditionalDocumentReference", namespaceManager);
                if (xmlAttachmentElementList != null)
                {
                    for (int i = 0; i < xmlAttachmentElementList.Count; i++)
                    {
                        if (xmlAttachmentElementList[p_iIndex].HasChildNodes)
                        {
                            XmlNodeList nodes = xmlAttachmentElementList[p_iIndex].ChildNodes;
                            foreach (XmlNode node in nodes)
                            {
                                if (node.Name == "cac:Attachment")
                                {

                                    return node.FirstChild.Attributes["filename"].Value;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes every ram:AdditionalReferencedDocument through the parent of the first one
        /// found, working from the last to the first; with no such element the loop body never
        /// runs, so the null first match is never used.
        /// </summary>
        private void deleteXmlAttachmentNodes(ref XmlDocument p_Doc2BeExtended)
        {

            var namespaceManager = new XmlNamespaceManager(p_Doc2BeExtended.NameTable);
            namespaceManager.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            XmlNode xmlNodeFocus = p_Doc2BeExtended.DocumentElement.SelectSingleNode("//ram:AdditionalReferencedDocument", namespaceManager);
            XmlNodeList xmlAttachmentElementList2 = p_Doc2BeExtended.DocumentElement.SelectNodes("//ram:AdditionalReferencedDocument", namespaceManager);

            for (int i = xmlAttachmentElementList2.Count - 1; i >= 0; i--)
            {
                XmlNode xmlNodeInspected = xmlAttachmentElementList2[i];
                xmlNodeFocus.ParentNode.RemoveChild(xmlNodeInspected);
            }

        }


        /// <summary>
        /// Appends one ram:AdditionalReferencedDocument with IssuerAssignedID, TypeCode, Name and
        /// AttachmentBinaryObject children, in that order, as the last child of the parent of the
        /// first ram:BuyerTradeParty; when no such party exists the ParentNode access throws and
        /// the constructor records it as the PDF exception.
        /// </summary>
        private void insertXmlAttachmentNodes(ref XmlDocument p_Doc2BeExtended, string p_AttachmentFileName, string p_AttachmentContentAsBase64)
        {

            var namespaceManager = new XmlNamespaceManager(p_Doc2BeExtended.NameTable);
            namespaceManager.AddNamespace("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            XmlNode xmlNodeFocus = p_Doc2BeExtended.DocumentElement.SelectSingleNode("//ram:BuyerTradeParty", namespaceManager);

            // CreateElement with the namespace URI from the manager gives the new elements the ram
            // prefix and namespace, so the XPath lookups and the name tests on ram:Name and
            // ram:AttachmentBinaryObject find them.
            var xmlNodeToBeInserted = p_Doc2BeExtended.CreateElement("ram", "AdditionalReferencedDocument", namespaceManager.LookupNamespace("ram"));

                var xmlNodeSubChild_1 = p_Doc2BeExtended.CreateElement("ram","IssuerAssignedID",namespaceManager.LookupNamespace("ram"));
                xmlNodeSubChild_1.InnerText = p_AttachmentFileName;
                xmlNodeToBeInserted.AppendChild(xmlNodeSubChild_1);

                var xmlNodeSubChild_2 = p_Doc2BeExtended.CreateElement("ram", "TypeCode", namespaceManager.LookupNamespace("ram"));
                // The type code is the same fixed value for every inserted attachment.
                xmlNodeSubChild_2.InnerText = "916";
                xmlNodeToBeInserted.AppendChild(xmlNodeSubChild_2);

                var xmlNodeSubChild_4 = p_Doc2BeExtended.CreateElement("ram", "Name", namespaceManager.LookupNamespace("ram"));
                xmlNodeSubChild_4.InnerText = p_AttachmentFileName;
                xmlNodeToBeInserted.AppendChild(xmlNodeSubChild_4);


                var xmlNodeSubChild_3 = p_Doc2BeExtended.CreateElement("ram", "AttachmentBinaryObject", namespaceManager.LookupNamespace("ram"));
                xmlNodeSubChild_3.InnerText = p_AttachmentContentAsBase64;
                // mimeCode is application/pdf for every inserted file, whatever its name says; the
                // filename attribute is what getXmlAttachmentReallyTheFileName reads back.
                xmlNodeSubChild_3.SetAttribute("mimeCode", "application/pdf");
                xmlNodeSubChild_3.SetAttribute("filename", p_AttachmentFileName);
                xmlNodeToBeInserted.AppendChild(xmlNodeSubChild_3);


            xmlNodeFocus.ParentNode.AppendChild(xmlNodeToBeInserted);
        }



        /// <summary>
        /// Chooses one first transformation from the flags set by the parse, in the order UBL
        /// invoice, UBL credit note, CII, and records whether it succeeded; the else-if chain means
        /// at most one runs, and a document flagged both UBL and CII goes through the UBL one.
        /// </summary>
        private void evaluate(Stream pFileStream)
        {
            LocalLogger.log("Document is wellformed    :" + wellformed.ToString() + "\n");
            LocalLogger.log("Document is UBL Invoice   :" + couldBeUBL_invoice.ToString() + "\n");
            LocalLogger.log("Document is UBL Creditnote:" + couldBeUBL_creditnote.ToString() + "\n");
            LocalLogger.log("Document is CII Invoice   :" + couldBeCII_invoice.ToString() + "\n");

            // Reset before the attempt so the flag and the exception describe only this
            // evaluation.
            couldBeXRechnung = false;
            this.m_Reported_XRechnungException = null;
            if (wellformed && couldBeUBL_invoice)
            {
                try
                {
                    LocalLogger.log("UBLINV XSL step 1 a");
                    this.doStreamBasedFirstXSLT_XR30_UBL_Invoice(pFileStream);
                    LocalLogger.log("UBLINV XSL step 1 b");
                    this.couldBeXRechnung = true;
                }
                catch (Exception xsltException)
                {
                    LocalLogger.log("UBLINV XSL step 1 failed:\n" + xsltException.StackTrace);
                    this.couldBeXRechnung = false;
                    this.m_Reported_XRechnungException = xsltException;
                }
            }
            else

            if (wellformed && couldBeUBL_creditnote)
            {
                try
                {
                    LocalLogger.log("UBLCR XSL step 1 a");
                    this.doStreamBasedFirstXSLT_XR30_UBL_CreditNote(pFileStream);
                    LocalLogger.log("UBLCR XSL step 1 b");
                    this.couldBeXRechnung = true;
                }
                catch (Exception xsltException)
                {
                    LocalLogger.log("UBLCR XSL step 1 failed:\n" + xsltException.StackTrace);
                    this.couldBeXRechnung = false;
                    this.m_Reported_XRechnungException = xsltException;
                }
            }
            else

            if (wellformed && couldBeCII_invoice)
            {
                try
                {
                    LocalLogger.log("CII XSL step 1 a");
                    this.doStreamBasedFirstXSLT_XR30_CII_Invoice(pFileStream);
                    LocalLogger.log("CII XSL step 1 b");
                    this.couldBeXRechnung = true;
                }
                catch (Exception xsltException)
                {
                    LocalLogger.log("CII XSL step 1 failed:\n" + xsltException);
                    this.couldBeXRechnung = false;
                    this.m_Reported_XRechnungException = xsltException;
                }
            }


            else
            {
                LocalLogger.log("XSL step 1 finished - xml was not as expected.\n");
                this.m_MemStream = null;
            }
        }



        /// <summary>
        /// Runs the CII transformation from a stylesheet embedded in the assembly and keeps the
        /// result in memory instead of a temp file; it proceeds only when both wellformed and
        /// couldBeCII_invoice are true, and failures are stored as in evaluate.
        /// </summary>
        private void evaluate_the_cii_warmup_file(Stream pFileStream)
        {
            this.couldBeXRechnung = false;
            this.m_Reported_XRechnungException = null;
            
            if (wellformed && couldBeCII_invoice)
            {
                try
                {

                    Assembly assembly = Assembly.GetExecutingAssembly();
                    Stream resourceStream = assembly.GetManifestResourceStream("ultramarinview.Resources.first-xsl-cii-xr.xsl");
                  m_MemStream = this.doStreamBasedFirstXSLT(pFileStream, new StreamReader(resourceStream));
                    this.couldBeXRechnung = true;

                }
                catch (Exception xsltException)
                {
                    LocalLogger.log("CII XSL step 1 failed:\n" + xsltException);
                    this.couldBeXRechnung = false;
                    this.m_Reported_XRechnungException = xsltException;
                }
            }
        }


        /// <summary>
        /// The stylesheet paths are relative, and FileInfo resolves them against the current
        /// working directory, not against the program folder.
        /// </summary>
        private void doStreamBasedFirstXSLT_XR30_CII_Invoice(Stream inputStream)
        {
            doStreamBasedFirstXSLT_XR30_and_write_to_intermediate_file(
                    inputStream,
                     new FileInfo("./Resources/xsl/kosit/cii-xr.xsl"));
        }

        private void doStreamBasedFirstXSLT_XR30_UBL_Invoice(Stream inputStream)
        {
            doStreamBasedFirstXSLT_XR30_and_write_to_intermediate_file(
                       inputStream,
                        new FileInfo("./Resources/xsl/kosit/ubl-invoice-xr.xsl"));
        }

        private void doStreamBasedFirstXSLT_XR30_UBL_CreditNote(Stream inputStream)
        {
            doStreamBasedFirstXSLT_XR30_and_write_to_intermediate_file(
                       inputStream,
                        new FileInfo("./Resources/xsl/kosit/ubl-creditnote-xr.xsl"));
        }

        /// <summary>
        /// Compiles the stylesheet anew on every call, transforms the input into a string,
        /// overwrites the instance's temp file with it and extracts the BT values from the same
        /// string; any compile, transform or write error goes to the caller's catch in evaluate.
        /// </summary>
        private void doStreamBasedFirstXSLT_XR30_and_write_to_intermediate_file(Stream inputStream, FileInfo p_xsl)
        {
            Processor processor = new Processor();

            Xslt30Transformer transformer = processor.NewXsltCompiler().Compile(new Uri(p_xsl.FullName)).Load30();

            var stringWriter = new StringWriter(new StringBuilder(100000));
            var serializer = processor.NewSerializer();
            serializer.SetOutputWriter(stringWriter);
                transformer.ApplyTemplates(inputStream, serializer);
                // File.WriteAllText replaces any earlier content, so the file holds the output of
                // the latest successful transformation.
                File.WriteAllText(getIntermediateFileName(), stringWriter.ToString());

                // Values are extracted only after the file was written, so a failed write leaves
                // them unchanged.
                store_XR_unified_attributes(stringWriter.ToString());
            }


        /// <summary>
        /// Scans the intermediate XML with one flag per value: an element whose name contains a key
        /// word arms its flag, and the next text node read while the flag is armed is stored and
        /// disarms it. Because the flag waits for any later text, an armed element without text of
        /// its own gives its value to whatever text follows, even in a later element.
        /// </summary>
        private void store_XR_unified_attributes(String p_Intermediate_XR_XML)
        {
          LocalLogger.log("==== store_XR_unified_attributes pasrses xml string of length " + p_Intermediate_XR_XML.Length);

            XmlReader reader = XmlReader.Create(new StringReader(p_Intermediate_XR_XML));

            bool l_bReadNextTextNode_as_Payment_account_identifier = false;
            bool l_bReadNextTextNode_as_Remittance_information = false;
            bool l_bReadNextTextNode_as_Payment_account_name = false;
            bool l_bReadNextTextNode_as_Amount_due_for_payment = false;
            bool l_bReadNextTextNode_as_Payment_terms = false;
            bool l_bReadNextTextNode_as_Payment_due_date = false;
            bool l_bReadNextTextNode_as_Payment_service_provider_identifier = false;
            bool l_bReadNextTextNode_as_Invoice_number = false;
            bool l_bReadNextTextNode_as_Invoice_note = false;
            bool l_bReadNextTextNode_as_m_BT_20_Skonto_Payment_terms = false;

            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            // Contains on the qualified name ignores any prefix but is
                            // case-sensitive, and a name holding several key words arms several
                            // flags at once.
                            if (reader.Name.Contains("Payment_account_identifier"))
                            {
                                l_bReadNextTextNode_as_Payment_account_identifier = true;
                            }
                            if (reader.Name.Contains("Remittance_information"))
                            {
                                l_bReadNextTextNode_as_Remittance_information = true;
                            }
                            if (reader.Name.Contains("Payment_account_name"))
                            {
                                l_bReadNextTextNode_as_Payment_account_name = true;
                            }
                            if (reader.Name.Contains("Amount_due_for_payment"))
                            {
                                l_bReadNextTextNode_as_Amount_due_for_payment = true;
                            }
                            if (reader.Name.Contains("Payment_terms"))
                            {
                                l_bReadNextTextNode_as_Payment_terms = true;
                            }
                            if (reader.Name.Contains("Payment_due_date"))
                            {
                                l_bReadNextTextNode_as_Payment_due_date = true;
                            }
                            if (reader.Name.Contains("Payment_service_provider_identifier"))
                            {
                                l_bReadNextTextNode_as_Payment_service_provider_identifier = true;
                            }
                            if (reader.Name.Contains("Invoice_number"))
                            {
                                l_bReadNextTextNode_as_Invoice_number = true;
                            }
                            if (reader.Name.Contains("Invoice_note"))
                            {
                                l_bReadNextTextNode_as_Invoice_note = true;
                            }
                            // Payment_terms arms two flags, so each such text is stored both as
                            // the plain terms, where the last one wins, and appended to the Skonto
                            // terms: texts A then B give Payment_terms B and Skonto terms A B with
                            // a trailing space.
                            if (reader.Name.Contains("Payment_terms"))
                            {
                                l_bReadNextTextNode_as_m_BT_20_Skonto_Payment_terms = true;
                            }
                            break;
                        case XmlNodeType.Text:
                            if (l_bReadNextTextNode_as_Payment_account_identifier)
                            {
                                m_BT_84_Payment_account_identifier = reader.Value;
                                LocalLogger.log("==== XR text node value Payment_account_identifier ==== " + reader.Value);
                                l_bReadNextTextNode_as_Payment_account_identifier = false;
                                // Validate the IBAN in the XR XML
                                System.Text.RegularExpressions.MatchCollection matches =
                                    System.Text.RegularExpressions.Regex.Matches(
                                    reader.Value,
                                    @"^[a-zA-Z]{2}[0-9]{2}[a-zA-Z0-9]*",
                                    System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                                System.Console.WriteLine("Found {0} matches.", matches.Count);

                                LocalLogger.log("== IBAN if match > 0 == XR text node value Payment_account_identifier ==== " + matches.Count );
                            }
                            if (l_bReadNextTextNode_as_Remittance_information)
                            {
                                m_BT_83_Remittance_information = reader.Value;
                                LocalLogger.log("==== XR text node value l_bReadNextTextNode_as_Remittance_information==== " + reader.Value);
                                l_bReadNextTextNode_as_Remittance_information = false;
                            }
                            if (l_bReadNextTextNode_as_Payment_account_name)
                            {
                                m_BT_85_Payment_account_name = reader.Value;
                                LocalLogger.log("==== XR text node value Payment_account_name==== " + reader.Value);
                                l_bReadNextTextNode_as_Payment_account_name = false;
                            }
                            if (l_bReadNextTextNode_as_Amount_due_for_payment)
                            {
                                m_BT_115_Amount_due_for_payment = reader.Value;
                                LocalLogger.log("==== XR text node value Amount_due_for_payment==== " + reader.Value);
                                l_bReadNextTextNode_as_Amount_due_for_payment = false;
                            }
                            if (l_bReadNextTextNode_as_Payment_terms)
                            {
                                m_BT_20_Payment_terms = reader.Value;
                                LocalLogger.log("==== XR text node value Payment_terms==== " + reader.Value);
                                l_bReadNextTextNode_as_Payment_terms = false;
                            }
                            if (l_bReadNextTextNode_as_Payment_due_date)
                            {
                                m_BT_9_Payment_due_date = reader.Value;
                                LocalLogger.log("==== XR text node value Payment_due_date==== " + reader.Value);
                                l_bReadNextTextNode_as_Payment_due_date = false;
                            }
                            if (l_bReadNextTextNode_as_Payment_service_provider_identifier)
                            {
                                m_BT_86_Payment_service_provider_identifier = reader.Value;
                                LocalLogger.log("==== XR text node value Payment_service_provider_identifier==== " + reader.Value);
                                l_bReadNextTextNode_as_Payment_service_provider_identifier = false;
                            }
                            if (l_bReadNextTextNode_as_Invoice_number)
                            {
                                m_BT_1_Invoice_number = reader.Value;
                                LocalLogger.log("==== XR text node value m_BT_1_Invoice_number==== " + reader.Value);
                                l_bReadNextTextNode_as_Invoice_number = false;
                            }
                            if (l_bReadNextTextNode_as_Invoice_note)
                            {
                                // Notes accumulate with a trailing space, so two notes x and y
                                // give x y followed by a space.
                                m_BT_22_Invoice_note = m_BT_22_Invoice_note + reader.Value + " ";
                                LocalLogger.log("==== XR text node value l_bReadNextTextNode_as_m_BT_22_Invoice_note==== " + reader.Value);
                                LocalLogger.log("==== XR text node value m_BT_22_Invoice_note==== " + m_BT_22_Invoice_note);
                                l_bReadNextTextNode_as_Invoice_note = false;
                            }
                            if (l_bReadNextTextNode_as_m_BT_20_Skonto_Payment_terms)
                            {
                                m_BT_20_Skonto_Payment_terms = m_BT_20_Skonto_Payment_terms + reader.Value  + " ";
                                LocalLogger.log("==== XR text node value m_BT_20_Skonto_Payment_terms==== " + reader.Value);
                                LocalLogger.log("==== XR text node value m_BT_20_Skonto_Payment_terms addup ==== " + m_BT_20_Skonto_Payment_terms);
                                l_bReadNextTextNode_as_m_BT_20_Skonto_Payment_terms = false;
                            }
                            break;
                    }
                }
            }

            catch (Exception xsltException)
            {
                LocalLogger.log("ERROR: Could not get XR attributes" + xsltException.StackTrace);
            }


        }

        /// <summary>
        /// Transforms the input with a stylesheet given as a reader and serializes the result into
        /// a new memory stream, which is returned to the caller.
        /// </summary>
        private MemoryStream doStreamBasedFirstXSLT(Stream inputStream, StreamReader transformatorXsl)
        {
            MemoryStream xslResultWriter = new MemoryStream();
            Processor processor = new Processor();

            Xslt30Transformer transformator = processor.NewXsltCompiler().Compile(transformatorXsl).Load30();

            Serializer resultObject = processor.NewSerializer(xslResultWriter);

            transformator.ApplyTemplates(inputStream, resultObject);

            return xslResultWriter;
        }

 

      
        /// <summary>
        /// Reports the outcome of the last parse; for a stream-built instance it is the value the
        /// constructor assigned.
        /// </summary>
        public bool isFileWellFormedXml()
        {
            return this.wellformed;
        }

        public bool isFileSupposedCIIinvoice()
        {
            return this.couldBeCII_invoice;
        }

        public bool isFileSupposedUBLinvoice()
        {
            return this.couldBeUBL_invoice;
        }
                
        public bool isFileSupposedUBLcreditnote()
        {
            return this.couldBeUBL_creditnote;
        }


        /// <summary>
        /// True when the first transformation ran without error, which is a weaker test than the
        /// identifier check behind isFileReally_xRechnung_byID.
        /// </summary>
        public bool isFileSupposedxRechnung()
        {
            return this.couldBeXRechnung;
        }

        /// <summary>
        /// True once any :ID or :CustomizationID text contained the XRechnung substring.
        /// </summary>
        public bool isFileReally_xRechnung_byID()
        {
            return this.isReallyXRechnung;
        }

        public bool isFileSupposedPdf()
        {
            return this.couldBePdf;
        }
        public bool isFileEN16931compatible()
        {
            return this.couldBeEN16931;
        }

        public MemoryStream getIntermediateXSLTMemStream()
        {
            return this.m_MemStream;
        }


        public Exception getReportedXRechnungException()
        {
            // Null unless the last transformation attempt failed; evaluate and the warm-up step
            // reset it before trying.
            return this.m_Reported_XRechnungException;
        }

        public Exception getReportedWellFormedException()
        {
            // Set by the parse; null after a parse that reached the end of the document.
            return this.m_Reported_WellFormedException;
        }

        public Exception getReportedPdfException()
        {
            // Set only in the path constructor's PDF branch.
            return this.m_Reported_PdfException;
        }

        public int getNrOfOriginalXmlAttachmentElementsWithFullContent()
        {
            return this.m_iNrOfOriginalXmlAttachmentElementsWithFullCOntent;
        }
        public int getCountOfZugferdNonXmlFilesFound()
        {
            return this.m_iCountOfZugferdNonXmlFilesFound;
        }



        /////////////////     helper functions ////////////////////////////
        private void parseFileAsXMLToCheckXml(String Uri)
        {

            // XmlReader.Create treats the string as a URI, so a plain file path works as well.
            this.parseFileAsXMLToCheckXml(XmlReader.Create(Uri));
        }
        /// <summary>
        /// Single forward pass over the XML that sets wellformed, the syntax and identifier flags
        /// and the attachment counts, and throws CyberRiskException for a risky inline attachment
        /// name. The invoice and CII flags and the counts are reset at the start, so they describe
        /// this document, and wellformed turns true only when the reader reaches the end.
        /// </summary>
        private void parseFileAsXMLToCheckXml(XmlReader xr)
        {
            wellformed = false;
            couldBeUBL_invoice = false;
            couldBeCII_invoice = false;
            this.m_Reported_WellFormedException = null;
            bool l_bItWasCreditNoteTypeCode = false;
            bool l_bValueCreditNoteType380 = false;
            m_iNrOfOriginalXmlAttachmentElementsWithFullCOntent = 0;
            m_iNrOfOriginalXmlAttachmentElements = 0;
            try
            {
                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element && xr.Name.Contains("AdditionalReferencedDocument"))
                    {
                        this.m_iNrOfOriginalXmlAttachmentElements++;
                        // Only the first prefixed name is used: for
                        // ram:AdditionalReferencedDocument the search index is 4 and the prefix is
                        // ram:; an unprefixed name is not longer than the bare word and is
                        // skipped.
                        if (m_XmlNameSpacePrefixForXmlElementAdditionalReferencedDocument == null && xr.Name.Length > "AdditionalReferencedDocument".Length)
                        {
                            int iStartOfStringToSearchFor = xr.Name.IndexOf("AdditionalReferencedDocument");

                            m_XmlNameSpacePrefixForXmlElementAdditionalReferencedDocument = xr.Name.Substring(0, iStartOfStringToSearchFor);

                            LocalLogger.log("XmlNameSpacePrefixForXmlElementAdditionalReferencedDocument = " + m_XmlNameSpacePrefixForXmlElementAdditionalReferencedDocument);
                            LocalLogger.log("xr.Depth = " + xr.Depth);
                        }
                    }
                    if (xr.NodeType == XmlNodeType.Element && xr.Name.Contains("AttachmentBinaryObject"))
                    {
                        this.m_iNrOfOriginalXmlAttachmentElementsWithFullCOntent++;
                        LocalLogger.log("AttachmentBinaryObject filename = " + xr.GetAttribute("filename"));
                        // Checked while reading, before any transformation, so a document with a
                        // risky inline attachment name never reaches evaluate.
                        if (FileManager.Attachment_is_a_CyberRisk(xr.GetAttribute("filename")))
                        {
                            throw (new CyberRiskException(FileManager.iXRECHNUNG_CONTAINS_ATTACHMENT_WITH_CYBER_RISK, "Fehler 610: Die XRechnung wird nicht angezeigt, da folgender Anhang aufgrund der Dateiendung ein Sicherheitsrisiko darstellen kann: " + xr.GetAttribute("filename")));
                        }
                    }


                    if (xr.NodeType == XmlNodeType.Element && xr.Name.Contains("AccountingSupplierParty"))
                        couldBeUBL_invoice = true;


                    // Only text inside the first CreditNoteTypeCode is examined: its start tag
                    // sets the first local flag and its end tag sets the second, which closes the
                    // window. Text 381 or anything containing it, such as 1381, marks a credit
                    // note; 380 does not.
                    if (xr.NodeType == XmlNodeType.Text && l_bItWasCreditNoteTypeCode && !l_bValueCreditNoteType380 && xr.Value.Contains("381"))
                    {
                            couldBeUBL_creditnote = true;
                    }

                    if (xr.NodeType == XmlNodeType.Element && xr.Name.Contains("CreditNoteTypeCode") && !l_bItWasCreditNoteTypeCode && !l_bValueCreditNoteType380)
                        l_bItWasCreditNoteTypeCode = true;

                    if (xr.NodeType == XmlNodeType.EndElement && xr.Name.Contains("CreditNoteTypeCode"))
                    {
                        if (l_bItWasCreditNoteTypeCode && !l_bValueCreditNoteType380)
                            l_bValueCreditNoteType380 = true;
                    }

                    
                    if (xr.NodeType == XmlNodeType.Element && xr.Name.Contains("SellerTradeParty"))
                        couldBeCII_invoice = true;

                    if (xr.NodeType == XmlNodeType.Element)
                    {
                        // Only prefixed names count: cbc:ID and ram:ID arm the check, a bare ID
                        // does not; the flag stays armed across elements until the next text node.
                        if (xr.Name.EndsWith(":ID") || xr.Name.EndsWith(":CustomizationID"))
                        {
                            IDfollowUp = true;
                        }
                    }
                    if (xr.NodeType == XmlNodeType.Text && IDfollowUp == true)
                    {
                        IDfollowUp = false;

                        if (xr.Value.Contains(m_ZUGFERD_PDF_INNER_XML_LEGITIMATE_EN16931_CUSTOMIZATION_ID))
                        {
                            couldBeEN16931 = true;
                        }
                        if (xr.Value.Contains(m_XRECHNUNG_INNER_XML_LEGITIMATE_XRECHNUNG_CUSTOMIZATION_ID_SUBSTRING))
                        {
                            isReallyXRechnung = true;
                        }
                    }
                }
                // Credit-note detection wins over the invoice guess, so evaluate picks the
                // credit-note stylesheet for documents that show both markers.
                if (couldBeUBL_creditnote && couldBeUBL_invoice)
                    couldBeUBL_invoice = false;

                wellformed = true;
            } // try
            catch (Exception e)
            {
                // A reader error marks the document as not well formed and keeps the exception;
                // flags and counts keep what was found before the error, and the cyber-risk
                // exception passes on after being stored.
                m_Reported_WellFormedException = e;
                wellformed = false;
                if (e is CyberRiskException) throw e;
            } // catch
        } 

        private void createIntermediateFileNameOnce()
        {
            // Builds a name of the form ultramarin-pid-counter-guid in the temp folder, without an
            // extension; process id, counter and GUID together make collisions between instances
            // and processes unlikely.
            m_IntermediateFileName =
                Path.GetTempPath() +
                "\\" +
                "ultramarin" + "-" + Process.GetCurrentProcess().Id + "-" + m_IntermediateFileCounter + "-" + Guid.NewGuid()
                ;
            m_IntermediateFileCounter++;
        }
 

        /// <summary>
        /// Null for stream-built instances.
        /// </summary>
        public string getIntermediateFileName()
        {
            return m_IntermediateFileName;
        }

        public void deleteIntermediateFile()
        {
            // Deletes only when the file exists, as an instance whose transformation never ran has
            // no file.
            if (new FileInfo(m_IntermediateFileName).Exists)
            {
                new FileInfo(m_IntermediateFileName).Delete();
            }
        }
    } // class EarlyFileEvaluator
} // namespace
