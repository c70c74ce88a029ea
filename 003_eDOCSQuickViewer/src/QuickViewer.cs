//
//       File: QuickViewer.cs
//
//    Sample code of working with the DOCSOpen ActiveX COM controls
//

using System;

namespace eDOCSQuickViewer
{
	public class QuickViewer
	{
        /// <summary>
        /// Dialog result codes. Apart from FR_CANCELLED, each value is a separate bit.
        /// </summary>
        public enum FormsResults
        {
            FR_CANCELLED = 0x0000,
            FR_OK = 0x0001,  
            FR_DATACHANGED = 0x0002,
            FR_CLOSED = 0x0004,
            FR_APPLY_TO_ALL = 0x0008,
            FR_IMPORT_LINKS = 0x0010,    
            FR_OK_EX = 0x0020 //both OK & Import Links clicked.
        }
        //Flags to control the display of the quick retrieve form
        public enum OMFlagsQR
        {
            QR_NORMAL = 0x00000000,
            QR_SINGLE_SELECTION = 0x00000001,  
            QR_IN_APPLICATION = 0x00000002,
            QR_ONLY_FOLDERS = 0x00000004,
            QR_ONLY_DOCUMENTS = 0x00000008,
            QR_SAVING = 0x00000010,    
            QR_ONLY_CONTAINERS = 0x00000020,
            QR_ONLY_ELEC_FILES = 0x00000040,
            QR_ONLY_ELEC_PARTS = 0x00000080,
            QR_ONLY_PHYS_FILES = 0x00000100,
            QR_ONLY_PHYS_PARTS = 0x00000200,
            QR_ONLY_HYB_FILES = 0x00000400,
            QR_ONLY_HYB_PARTS = 0x00000800,
            QR_ONLY_TERMS = 0x00001000,
            QR_ONLY_BOXES = 0x00002000,
            QR_NO_SELECT_ROOTFOLDERS = 0x00004000,
            QR_ONLY_WORKSPACES = 0x00008000
        }
        /// <summary>
        /// Shows the quick-retrieve dialog modally and returns the chosen document's number and
        /// name, or null if the user cancels.
        /// </summary>
        public string[] ShowQuickViewer()
        {
            try
            {   
                Type ocxType = null; // Type class 
                object objOCX = null; // object to hold COM control interface

                // Single selection ensures there is only one document to read back. The combined
                // value is 0x1 | 0x2 = 3.
                OMFlagsQR omFlags = OMFlagsQR.QR_SINGLE_SELECTION | OMFlagsQR.QR_IN_APPLICATION;

                object[] param = new object[1];
                    param[0] = 1;
                // paramReturn refers to the same array as param, so the 1 set above is
                // overwritten. DisplayModal receives only the flags value, 3.
                object[] paramReturn = param;
                    paramReturn[0] = (int)omFlags;

                object objDocInfo;
                object[] GetSelectedDocumentParam = new object[1];
                    // The 1 is passed as the argument to SelectedDocuments to pick the chosen
                    // document from the collection.
                    GetSelectedDocumentParam[0] = 1;
                // objParamReturn refers to the same array as GetSelectedDocumentParam.
                object[] objParamReturn = GetSelectedDocumentParam;

                //Set the return type as Type class by passing ProgID as a string parameter
                ocxType = Type.GetTypeFromProgID("DOCSObjects.QuickRetrieve");

                // Instantiate the ocx
                objOCX = Activator.CreateInstance(ocxType);

                // Now invoke method DisplayModal of ocxType passing the required input parameters
                short opCode = 0;
                // The return value is cast to short and compared with the FormsResults codes.
                opCode = (short)ocxType.InvokeMember("DisplayModal",     
                                                       // Use the Invokemethod flag to 
                                           System.Reflection.BindingFlags.InvokeMethod,
                                                          // Let COM handle type conversion
                                               null,
                                                            // instance of the COM ocx
                                                                  objOCX, 
                                                // Method parameters as an array of objects
                                                                    paramReturn); 

                // Zero equals FR_CANCELLED. Any other code, including FR_CLOSED, is treated as a
                // selection.
                if (opCode == 0)
                    return null;
                else
                {
                    //Retrieves the selected document from the returned collection.
                    objDocInfo = ocxType.InvokeMember("SelectedDocuments", 
                                                 System.Reflection.BindingFlags.GetProperty,
                                                      null, 
                                                                               objOCX,
                                                                      objParamReturn);

                    //retrieves the document number and document name for the selected document.
                    string[] returnString = new string[2];
                    returnString[0] = ocxType.InvokeMember("DocNumber", 
                                                 System.Reflection.BindingFlags.GetProperty,
                                                      null, 
                                                                                   objDocInfo,
                                                                                          null).ToString();
                    returnString[1] = ocxType.InvokeMember("Name", 
                                                 System.Reflection.BindingFlags.GetProperty,
                                                      null, 
                                                                                   objDocInfo,
                                                                                          null).ToString();
                    // Index 0 holds the document number and index 1 holds the document name.
                    return returnString;
                }
            }
            catch(Exception ex)
            {
                // Callers always receive a plain Exception that keeps only the message of the
                // original error.
                throw new Exception(ex.Message.ToString());
            }
        }
	}
}
