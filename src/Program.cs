/*
 * Re-encodes a DICOM file in place: the first argument names the file, the second picks a JPEG
 * transfer syntax, and the result overwrites the original path. Errors thrown while converting or
 * saving are printed and set exit code 1.
 */
using Dicom;
using Dicom.Imaging.Codec;
using System;

namespace CompressToJPEG
{
    class Program
    {
        static void Main(string[] args)
        {

            String filePath = args[0];
            // Trim strips quote characters only from the ends, so "C:\scan.dcm" with its quotes
            // becomes C:\scan.dcm, while any quotes inside the path stay.
            filePath = filePath.Trim(new char[] { '\"' });

            String transferSyntaxArg = args[1];

            var dicomFile = DicomFile.Open(filePath);

            try
            {

                switch(transferSyntaxArg)
                {
                    case "JPEG14":
                        Console.WriteLine("Converting file to JPEG14");
                        dicomFile = dicomFile.ChangeTransferSyntax(DicomTransferSyntax.JPEGProcess14);
                        break;
                    case "JPEG2000":
                        dicomFile = dicomFile.ChangeTransferSyntax(DicomTransferSyntax.JPEG2000Lossless);
                        break;
                    default:
                        Console.WriteLine("Syntax not found");
                        // Returning here leaves the exit code at 0, the same as a successful
                        // conversion.
                        return;
                }

                // Runs only for a recognised argument; an unrecognised one returns above and
                // leaves the file untouched.
                dicomFile.Save(filePath);
            }

            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Environment.ExitCode = 1;
                return;
            }
        }

    }
}
