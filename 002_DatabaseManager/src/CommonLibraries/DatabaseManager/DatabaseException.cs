/*
 * Turns raw database error text into user-facing messages taken from the DatabaseMessages
 * resources of this assembly. The two-argument constructor first maps known ORA codes to resource
 * keys. It then either puts a DBE-typed resource text in front or tries the mapped text itself as
 * a key. The result is read through DatabaseMessage, not Message. One static ResourceManager, made
 * on the first lookup, serves every instance.
 */
using System;
using System.Resources;
using System.Reflection;

namespace CommonLibraries.DatabaseManager
{
  public class DatabaseException : ApplicationException
  {
    /// <summary>
    /// Created lazily by either GetDatabaseMessage overload and then shared by every instance.
    /// </summary>
    private static ResourceManager resourceManager;
    /// <summary>
    /// Holds the translated text. The inherited Message keeps its default text, because no
    /// constructor passes text to ApplicationException.
    /// </summary>
    private string message;
    
    public string GetDatabaseMessage( string text ) 
    {
      if ( resourceManager == null )
      {
         resourceManager = new ResourceManager("CommonLibraries.DatabaseManager.DatabaseMessages", Assembly.GetExecutingAssembly());
      }
      return resourceManager.GetString(text);
    }

    public string GetDatabaseMessage( string text, string replacingText )
    {
      if ( resourceManager == null )
      {
         resourceManager = new ResourceManager("CommonLibraries.DatabaseManager.DatabaseMessages", Assembly.GetExecutingAssembly());
      }
      
      string stringMessage = resourceManager.GetString(text);
      // Every "#1" in the resource text is replaced, for example by the constraint name found in
      // the error text.
      stringMessage = stringMessage.Replace("#1", replacingText);
      
      return stringMessage;
    }
     
    public string DatabaseMessage 
    {
       get {
          return message;
       }
    }
          
    public DatabaseException()
    {
      if (this.Message == "")
      {
         message = "Dette er en feil, men den har ikke noe navn dessverre....";
      } 
      else 
      {
         message = this.Message;
      }
    }
    
    /// <summary>
    /// The same text serves as message and as type. So "DBE_DBFULL" passed alone starts with DBE on
    /// both sides and ends up as just the resource text of DBE_DBFULL.
    /// </summary>
    public DatabaseException(string message) : this(message, message)
    {}
                
    public DatabaseException(string inMessage, string messageType)
    {
      string fromMessage = inMessage;
      int posPK = -1;
      int posSlutt = -1;
      string nameSP="";
      string aWord="";
        
      if (inMessage == null)
      {
         fromMessage = "";
      }     

      if (fromMessage.Length > 3 && (fromMessage.Substring(0, 3) == "ORA" )) 
      {
         if (fromMessage.Length > 8 && (fromMessage.Substring(0, 9) == "ORA-00001" ))
         {
            posPK = -1;
            posSlutt = -1;
            // Example: in "ORA-00001: unique constraint (X.PK_ORDERS) violated", "PK" is found
            // first, ")" ends the name, and nameSP becomes "PK_ORDERS".
            posPK = fromMessage.IndexOf("PK");
            if ( posPK > -1)  
            {
              posSlutt = fromMessage.IndexOf(")", posPK);
              if ( posSlutt < 0)
              {
                 // Without a closing parenthesis, the name ends at the next space. If neither
                 // follows, the generic key gets the whole text.
                 posSlutt = fromMessage.IndexOf(" ", posPK);   
              }
              if ( posSlutt > -1)
              {
                 nameSP = fromMessage.Substring(posPK, posSlutt-posPK);
                 message = GetDatabaseMessage("DBEPKVIOLATION_SHOWPKNAME", nameSP);
              }
              else
              {
                 message = GetDatabaseMessage("DBEPKVIOLATION", fromMessage); 
              }
            }
            else
            {
              message = GetDatabaseMessage("DBEPKVIOLATION", fromMessage); 
            }
         }
         else if (fromMessage.Length > 8 && (fromMessage.Substring(0, 9) == "ORA-01691" ))
         {
           message = GetDatabaseMessage("DBE_DBFULL", fromMessage);
         }
         else if (fromMessage.Length > 8 && (fromMessage.Substring(0, 9) == "ORA-12541" ))
         {
           message = GetDatabaseMessage("DBE_NOLISTENER", fromMessage);
         }
         else
         {
           message = fromMessage;
         }
      }
      else
      {
         message = fromMessage;
      }
              
      // With a type longer than three characters that starts with DBE, that type's text comes
      // first and the mapped message follows after " - ". When the raw text itself starts with
      // DBE, or has three characters or fewer, only the type's text is kept.
      if (messageType != null  &&  (messageType.Length > 3)  &&  (messageType.Substring(0,3)=="DBE"))
      {
         if (fromMessage.Length > 3 && (fromMessage.Substring(0, 3 ) != "DBE" ))
         { 
            message = GetDatabaseMessage (messageType) + " - " + message;
         }
         else
         {
            message = GetDatabaseMessage (messageType);            
         }  
      }        
      else
      {
         // Here the message is tried as a resource key. When no key matches, the message stays
         // as mapped above.
         aWord = GetDatabaseMessage (message);
         if (aWord != null)
         {
            message = aWord;
         }
      }      
    }
  }
}
