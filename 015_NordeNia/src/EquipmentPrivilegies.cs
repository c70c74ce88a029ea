/*
 * Checks an equipment object's stored level against a configured minimum and reports the outcome
 * as a string: "OK" or an error message instead of an exception.
 */
#region LIBRARIES

using System;

using CommonLibraries.DatabaseManager;
#endregion

namespace NordeNia
{
    /// <summary>
    /// Clase que gestiona los permisos para con los equipos
    /// </summary>
    public class EquipmentPrivilegies{

        public static string ValidateEquipmentLevel(string typeOfObject, string objId){
            string result = "OK";

            try{
                string nivaa = cStartData.GetJTParameter("MinimumEquipLevelForObjects");

                // With the parameter empty or unset, the check is skipped and the result stays
                // "OK".
                if (!String.IsNullOrEmpty(nivaa)){
                    int level = Convert.ToInt32(nivaa);
                    // A non-numeric objId throws here; the general catch returns its message.
                    long numericObjId = Convert.ToInt64(objId);
                    if (HelpClasses.GetDBInt("select nivaa from utstyr where objid = " + numericObjId) < level){
                        throw new DatabaseException(cJTApplicationText.GetUserMessage("NOTVALIDLEVELFOROBJECT"));
                    }
                }
            }
            catch (DatabaseException exc){
                // The level failure is returned as the database exception's message.
                result = exc.DatabaseMessage;
            }
            catch (Exception exc){
                result = exc.Message;
            }
            return result;
        }
    }
}
