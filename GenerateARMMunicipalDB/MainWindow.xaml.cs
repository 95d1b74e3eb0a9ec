/*
 * Drives a WPF window that builds a new municipal database in one click. It composes a SQL Server
 * connection string from the form, and the first query through the Entity Framework context
 * creates the database if it is absent. It then seeds reference data from JSON files plus a sample
 * document, installs the DoubleDoc procedure, sets a default on Card.CreateTime and creates the
 * armUser login, user and role memberships. btnCreate_Click runs every step under a wait cursor
 * and reports success or the first exception in a message box.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;

namespace GenerateARMMunicipalDB
{
    using GenerateARMMunicipalDB.DataBase;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs before CREATE_DOUBLE_DOC so the create does not fail when the procedure already
        /// exists; types P and PC cover SQL and CLR procedures.
        /// </summary>
        private const string DROP_DOUBLE_DOC = @"
					IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[DoubleDoc]') AND type in (N'P', N'PC'))
					BEGIN
									drop proc [dbo].[DoubleDoc]
					END";

        private const string CREATE_DOUBLE_DOC = @"CREATE PROCEDURE [dbo].[DoubleDoc]
					AS
					BEGIN
									SET NOCOUNT ON;

					DECLARE @temp TABLE (SubjectId int,Vid int, Number NVARCHAR(50), Date int) ;
					INSERT INTO @temp
					SELECT a.subjectId,k.id, a.number, YEAR(a.date)  
					FROM Card c, Kind k, Adoption a, Subject s,State st WHERE c.id = a.id and c.kindId = k.id AND a.subjectId = s.id AND st.id=c.id and st.deleted = 0

					GROUP BY
					a.subjectId, a.number, YEAR(a.date), k.id
					HAVING COUNT(*)>1

					SELECT CAST(c.id as int) as Id, 
					UPPER(left(k.name,1))+SUBSTRING(k.name,2, LEN(k.name)) +' '+s.name +' № '+a.number +' от '+CONVERT(VARCHAR, YEAR(a.date), 120)+' ' AS Name, 
					 UPPER(left(k.name,1))+SUBSTRING(k.name,2, LEN(k.name))+' '+s.name + ' № '+a.number +' от ' +CONVERT(VARCHAR,a.date, 104) AS Fullname  
					 FROM @temp t, Card c, Kind k, Adoption a, Subject s,State st WHERE t.Date = YEAR(a.date) AND c.id = a.id AND c.kindId = k.id AND a.subjectId = s.id and st.id=c.id and c.kindId = t.Vid and a.subjectId = t.SubjectId and t.Number = a.number and st.id = c.id
					ORDER BY t.Date

					RETURN 
					END";

        /// <summary>
        /// Cursor in force before the click, restored in the finally block.
        /// </summary>
        private Cursor _previousCursor;

        public MainWindow()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            MainGrid.MouseLeftButtonDown += MainGrid_MouseLeftButtonDown;
        }

        private void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                string connectionString = GetConnectionString();
                List<Kind> kinds;
                List<Type> types;
                // Reads both JSON files before touching the server, so a missing or malformed file
                // stops the run before anything is created.
                ReadDictionary(out kinds, out types);
                using (var ctx = new ArmMunicipalDBModel(connectionString))
                {
                    // Any existing kind or type row means the target is already populated, so the
                    // run stops; the return still passes through finally.
                    if (ctx.Kinds.Count() + ctx.Types.Count() > 0)
                    {
                        MessageBox.Show("База с таким названием уже существует!" + Environment.NewLine + "Введите другое название базы данных",
                            "Отмена", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    // Each SaveChanges inside commits on its own, so a failure midway leaves
                    // earlier rows behind, and a rerun then stops at the check above.
                    SetDefaultValues(kinds, types, ctx);
                }

                CreateProcedure(connectionString);

                // Bracket-quoted so the name can be spliced into the USE and CREATE LOGIN text
                // below.
                string database = QuoteIdentifier(DataBase.Text);
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // Runs first, while the connection still points at the new database through
                    // Initial Catalog.
                    new SqlCommand("ALTER TABLE [Card] ADD DEFAULT GETDATE() FOR CreateTime", connection).ExecuteNonQuery();
                    // Switches this connection to master, where logins live, and creates armUser
                    // only if no such login exists yet.
                    new SqlCommand(@"
					USE [master]
					IF NOT EXISTS (SELECT loginname FROM master.dbo.syslogins 
						WHERE name = 'armUser')
						BEGIN
						CREATE LOGIN [armUser] WITH PASSWORD=N'<ARM_USER_PASSWORD>', DEFAULT_DATABASE=" + database + @", CHECK_EXPIRATION=OFF, CHECK_POLICY=OFF, DEFAULT_LANGUAGE=[us_english]
						END", connection).ExecuteNonQuery();
                    // The previous batch left the connection in master, so this one switches back
                    // before CREATE USER, which maps to the login of the same name.
                    new SqlCommand("USE " + database + @"
				USE " + database + @"
				CREATE USER [armUser] ", connection).ExecuteNonQuery();
                    new SqlCommand("USE " + database + @";
					ALTER ROLE db_datareader ADD MEMBER armUser;
					ALTER ROLE db_datawriter ADD MEMBER armUser;
					ALTER ROLE db_owner ADD MEMBER armUser;
					", connection).ExecuteNonQuery();
                    connection.Close();
                }

                MessageBox.Show("База успешно развернута", "Успех", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                // Any failure, from file reading to SQL, ends the run here with only the message
                // shown; steps already done stay in place.
                MessageBox.Show("Произошла ошибка:" + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                Mouse.OverrideCursor = _previousCursor;
            }
        }

        /// <summary>
        /// Doubles each closing bracket so it cannot end the quoted name early; for example, my]db
        /// becomes [my]]db].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Drop and create go as separate commands because CREATE PROCEDURE must be the only
        /// statement in its batch.
        /// </summary>
        private static void CreateProcedure(string connectionString)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (var dropCommand = new SqlCommand(DROP_DOUBLE_DOC, connection))
                {
                    dropCommand.ExecuteNonQuery();
                }
                using (var createCommand = new SqlCommand(CREATE_DOUBLE_DOC, connection))
                {
                    createCommand.ExecuteNonQuery();
                }
                connection.Close();
            }
        }

        /// <summary>
        /// Seeds in dependency order with a SaveChanges after each step, because later rows refer
        /// to earlier ones by literal ids that rely on new identity tables numbering from 1.
        /// </summary>
        private static void SetDefaultValues(List<Kind> kinds, List<Type> types, ArmMunicipalDBModel ctx)
        {
            var version = new DBVersion
            {
                DbVersion1 = "2.3.1.29",
                UserName = "admin",
                oldversion = "2.3.1.2"
            };
            ctx.DBVersions.Add(version);

            // The password comes from the adminPassword app setting and falls back to admin when
            // that key is missing.
            var user = new ArmUser
            {
                credentional = "cd;ca;dd;ed;ld;s;ud;va;l;rd;eds;",
                login = "admin",
                password = ConfigurationManager.AppSettings["adminPassword"] ?? "admin",
                restrictedClassificators = "Z",
                restrictedTerritorys = "Z"
            };
            ctx.ArmUsers.Add(user);

            ctx.Territorys.Add(new Territory { code = "ru00.000.000", name = "TEST" });
            ctx.Types.AddRange(types);
            ctx.Kinds.AddRange(kinds);
            // kindId 12 must match an id among the kinds loaded from Kinds.json, and territoryId 1
            // is the territory added above.
            ctx.Subjects.Add(new Subject { name = "Глава тестового региона", kindId = 12L, territoryId = 1L });
            ctx.SaveChanges();

            ctx.Cards.Add(new Card
            {
                name = "Тестовый документ",
                createTime = DateTime.Now,
                registryId = Guid.NewGuid(),
                kindId = 6L
            });
            ctx.SaveChanges();

            // Key set to 1 by hand because Adoption shares its key with the card saved just
            // before; State below does the same.
            ctx.Adoptions.Add(new Adoption { id = 1L, number = "11", date = DateTime.Now, subjectId = 1L });
            ctx.SaveChanges();

            ctx.Editions.Add(new Edition
            {
                date = DateTime.Now,
                cardId = 1L,
                effectDate = DateTime.Now,
                id = 1L,
                fileExt = ".docx",
                wordDocument = File.ReadAllBytes(Environment.CurrentDirectory + "\\FirstInfo\\TEST.docx")
            });
            ctx.SaveChanges();

            ctx.States.Add(new State
            {
                id = 1L,
                deleted = false,
                isReady = false,
                serverProcessed = false,
                wasSend = false,
                state1 = "действующий"
            });
            ctx.SaveChanges();
        }

        /// <summary>
        /// Paths start from the process's current directory, so FirstInfo must sit under whatever
        /// directory the process runs in.
        /// </summary>
        private static void ReadDictionary(out List<Kind> kinds, out List<Type> types)
        {
            kinds = JsonConvert.DeserializeObject<List<Kind>>(File.ReadAllText(Environment.CurrentDirectory + "\\FirstInfo\\Kinds.json"));
            types = JsonConvert.DeserializeObject<List<Type>>(File.ReadAllText(Environment.CurrentDirectory + "\\FirstInfo\\Types.json"));
        }

        private void MainGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// SqlConnectionStringBuilder quotes the typed values. With SSPI checked the Windows
        /// account is used and Login and Password are ignored.
        /// </summary>
        private string GetConnectionString()
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = Server.Text,
                InitialCatalog = DataBase.Text
            };
            if (SSPI.IsChecked.Value)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = Login.Text;
                builder.Password = Password.Password;
            }
            return builder.ConnectionString;
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Ends the process at once with exit code 0 rather than closing the window through
            // WPF.
            Environment.Exit(0);
        }
    }
}
