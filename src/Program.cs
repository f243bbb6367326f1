/*
 * Opens a SQL Server context and prepares the database: it creates the database and its schema if
 * the database is missing, or runs an update script if it exists. It then inserts one MyClass and
 * saves it.
 */
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess;

namespace OpenAccessFluent
{
    class Program
    {
        static void Main(string[] args)
        {
            using (var ctx = new FluentContext(Telerik.OpenAccess.Metadata.Backend.MsSql))
            {
                // Create / Update the database
                if (!ctx.GetSchemaHandler().DatabaseExists())
                {
                    // A new database starts empty, so the table script is generated and run
                    // afterwards, and skipped when the script is empty.
                    ctx.GetSchemaHandler().CreateDatabase();
                    string script = ctx.GetSchemaHandler().CreateDDLScript();
                    if (!(string.IsNullOrEmpty(script)))
                        ctx.GetSchemaHandler().ExecuteDDLScript(script);
                }
                else
                {
                    var sup = new SchemaUpdateProperties();
                    // Default update properties are used to build the script that brings the
                    // existing schema in line with the current mapping.
                    var script = ctx.GetSchemaHandler().CreateUpdateDDLScript(sup);
                    ctx.GetSchemaHandler().ExecuteDDLScript(script);
                }

                // Create object instance and set properties
                var myObject = new MyClass();
                myObject.ID = 1;
                myObject.Name = "name";
                myObject.FullName = "fullName";
                
                // save object
                ctx.Add(myObject);
                // Add only registers the object with the context; nothing is written to the
                // database until SaveChanges.
                ctx.SaveChanges();
            }
        }
    }
}
