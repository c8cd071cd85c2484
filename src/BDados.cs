/*
 * Wraps one sqlite-net connection to janusentrega.db in the app's personal folder and exposes the
 * reads and writes the activities need on the Entregas and transmissoes tables. Each table method
 * opens the connection lazily through IniciarCON when con is null, so callers need no explicit
 * setup. CriarBancoDados must still run at least once on a new file before those methods can find
 * their tables. Most methods catch their own failures and report them as a toast, a false or null
 * return, -1, or text left in resultado, so callers must check return values rather than expect
 * exceptions. ApagarBD closes and deletes the file, and CriarBancoDados then rebuilds empty
 * tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SQLite;

using Android;
using Android.App;
using Android.Content;
using Android.Widget;
using System.Linq;

namespace AlvoVo
{
    /// <summary>
    /// CLASSE PARA AS OPERAÇÕES COM O BANCO DE DADOS
    /// </summary>
    public class BDados
    {
    	/// <summary>
    	/// Personal resolves to the app's private files directory, so the database lives with the
    	/// app's own data.
    	/// </summary>
    	private string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// Holds "OK" after a successful open or table creation, or an error text. Only IniciarCON,
        /// CriarBancoDados, Contador and Ultimo write it.
        /// </summary>
        public string resultado;
        private string qry;
        /// <summary>
        /// Shared by every method and left open between calls. Null means it was not yet opened or
        /// was closed by ApagarBD.
        /// </summary>
        public SQLiteConnection con;
        public string LocalDB;
        /// <summary>
        /// Rebuilds the full path into LocalDB on every call, which is the side effect IniciarCON
        /// and ApagarBD rely on. The return value only reports whether the file already exists.
        /// </summary>
        public bool LocalArquivo()
        {
            //Caminho completo do banco de dados
            LocalDB = System.IO.Path.Combine(folder, "janusentrega.db");
            //Verifica se exite o arquivo
            if (File.Exists(LocalDB))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IniciarCON()
        {
            try
            {
                
				Android.Util.Log.Info("DB",folder);
                // Called only to set LocalDB. Its existence result is ignored because opening the
                // connection creates a missing file.
                LocalArquivo();
                //Cria a conexão com o banco de dados
                con = new SQLiteConnection(LocalDB, true);
				resultado = "OK";
                return true;
            }
            catch (Exception error)
            {
                Toast.MakeText(global::Android.App.Application.Context, error.Message , ToastLength.Long).Show();
                Toast.MakeText(Application.Context , error.Message, ToastLength.Long).Show();
                // On failure con keeps its previous value, usually null, so a caller that goes on
                // to use con throws and ends in its own catch block.
                resultado = "Erro (IniciarCON): " + error.Message;
                return false;
            }
            
            
		}


        /// <summary>
        /// Método para criar as tabelas do SQLite
        /// </summary>
        public bool CriarBancoDados()
        {
            try
            {
            	Android.Util.Log.Info("DB",folder);
                //verifica se tem conexao
                if (con == null)
                {
                    // If this open fails, con.CreateTable below throws, and the method returns
                    // false with the message in resultado.
                    IniciarCON();
                }
                // sqlite-net creates each table from the class's properties when it is missing and
                // adds columns for new properties, so calling this on an existing file keeps its
                // rows.
                con.CreateTable<Entregas>();
                con.CreateTable<transmissoes>();
                resultado = "OK";
                return true;
            }
            catch (Exception error)
            {
                resultado = "Erro (Criar BD): " + error.Message;
                return false;
            }
            
        }

/// <summary>
        /// Excluir o Banco de Dados SQLITE .db
        /// </summary>
        public bool ApagarBD()
        {
            try
            {
                // The open connection is closed first, so that the next call opens a fresh file.
                if (con != null)
                {
                    con.Close();
                    con = null;
                }
                //Verifica se existe o arquivo
                if (LocalArquivo() == true)
                {
                    System.IO.File.Delete(LocalDB);
                }
                return true;
            }
            catch (Exception error)
            {
                //Caso exista erro mostra uma mensagem
				Toast.MakeText(global::Android.App.Application.Context, error.Message , ToastLength.Long).Show();
                Toast.MakeText(Application.Context , error.Message, ToastLength.Long).Show();
                return false;
            }
        }

        /// <summary>
        /// Metodo para saber a quantidade de registros na tabela
        /// </summary>
        public int Contador(string query)
        {
            try
            {                
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }
                // Converts the first column of the first row to int; for example, "SELECT COUNT(*)
                // FROM Entregas" over three rows gives 3. A result of -1 signals failure, with the
                // message in resultado.
                return con.ExecuteScalar<int>(query);
            }
            catch (Exception error)
            {
                resultado = error.Message;
                return -1;
            }
        }

        /// <summary>
        /// Same scalar path as Contador: the query alone decides the value, and -1 means the query
        /// failed.
        /// </summary>
        public int Ultimo(string query)
        {
            try
            {
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }
                return con.ExecuteScalar<int>(query);
            }
            catch (Exception error)
            {
                resultado = error.Message;
                return -1;
            }
        }

        

	

       
		/// <summary>
        /// Metodo para incluir entrega
        /// </summary>
        /// <param name="ent"></param>
        public bool IncluirEntrega(Entregas ent)
        {
            try
            {
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }
                // Insert keys on entrega, so inserting a number that is already stored throws and
                // returns false instead of overwriting the row.
                con.Insert(ent);
                return true;
            }
            catch (Exception error)
            {
                Toast.MakeText(global::Android.App.Application.Context, error.Message , ToastLength.Long).Show();
                Toast.MakeText(Application.Context , error.Message, ToastLength.Long).Show();
                return false;
            }
        }

         /// <summary>
        /// Metodo para regravar a situação da entrega
        /// </summary>
        /// <param name="ent"></param>
        public bool RegravarEntrega(Entregas ent)
        {
            
            string qry = "";
            try
            {
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }
                // Only these three columns change. The parameters bind to the ? marks in order,
                // and the WHERE clause matches the primary key, so an unknown number updates
                // nothing and still returns true.
                qry = "UPDATE Entregas SET realizada = ?, recusada = ?, formapagto = ? WHERE (entrega = ?);";
                con.Query<Entregas>(qry, ent.realizada, ent.recusada, ent.formapagto, ent.entrega);
                return true;
            }
            catch (Exception error)
            {
                Toast.MakeText(global::Android.App.Application.Context, error.Message , ToastLength.Long).Show();
                Toast.MakeText(Application.Context , error.Message, ToastLength.Long).Show();
                return false;
            }
        }

        /// <summary>
        /// Metodo para ler uma entrega
        /// </summary>
        /// <param name="qual"></param>
        public Entregas LerEntrega(long qual)
        {
            Entregas ent = new Entregas();
            try
            {
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }

                // Get throws when no row has this key, so an unknown number ends in the catch with
                // a toast and a null return; callers must test for null.
                ent = con.Get<Entregas>(qual);

                return ent;
            }
            catch (Exception error)
            {
                Toast.MakeText(global::Android.App.Application.Context, error.Message , ToastLength.Long).Show();
                Toast.MakeText(Application.Context , error.Message, ToastLength.Long).Show();
                return null;
            }
        }

        
		  /// <summary>
        /// Metodo para listar as entregas
        /// </summary>
        public List<Entregas> ListarEntregas(bool ordenado = false)
        {
            List<Entregas> lista;
            try
            {
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }
                // False returns every row in table order, including finished ones. True returns
                // only deliveries that are neither completed nor refused, sorted by the endereco
                // text.
                if (ordenado == false)
				{
	                //Retorna uma lista com todas as entregas
	                lista = con.Table<Entregas>().ToList();
				}
				else
				{
					qry = "SELECT * FROM Entregas WHERE ((realizada = false) AND (recusada = false)) ORDER BY endereco;";
					lista = con.Query<Entregas>(qry);
				}

                return lista;
            }
            catch (Exception error)
            {
                Toast.MakeText(global::Android.App.Application.Context, error.Message , ToastLength.Long).Show();
                Toast.MakeText(Application.Context , error.Message, ToastLength.Long).Show();
                return null;
            }
        }


        /// <summary>
        /// Metodo para incluir transmissao
        /// </summary>
        /// <param name="transmissao"></param>
        public bool IncluirTransmissao(transmissoes transmissao)
        {
            try
            {
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }
                // transmissoes keys on hora, so a second insert with the same timestamp collides
                // and returns false.
                con.Insert(transmissao);
                return true;
            }
            catch (Exception error)
            {
                Toast.MakeText(global::Android.App.Application.Context, error.Message , ToastLength.Long).Show();
                Toast.MakeText(Application.Context , error.Message, ToastLength.Long).Show();
                return false;
            }
        }

       
        /// <summary>
        /// Metodo para ler ultima transmissão
        /// </summary>
        public transmissoes UltimaTransmissao()
        {
            try
            {
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }
                // Sorting newest first with LIMIT 0,1 (offset 0, one row) keeps only the latest
                // row. An empty table yields an empty list and a null return.
                string qry = "SELECT * FROM transmissoes ORDER BY hora DESC LIMIT 0,1;";
                List<transmissoes> lista = con.Query<transmissoes>(qry);
                if (lista != null)
                {
                    if (lista.Count > 0)
                    {
                        return lista[0];
                    }
                    else
                        return null;
                    
                }
               
                return null;
            }
            catch (Exception error)
            {
                Toast.MakeText(global::Android.App.Application.Context, error.Message , ToastLength.Long).Show();
                Toast.MakeText(Application.Context , error.Message, ToastLength.Long).Show();
                return null;
            }
        }
        
        public bool ApagarEntregasProcessadas()
        {
            try
            {
                //verifica se tem conexao
                if (con == null)
                {
                    IniciarCON();
                }

                // Completed and refused rows are removed in two statements, and a row with both
                // flags set goes in the first. The rows left are exactly the set
                // ListarEntregas(true) shows.
                con.Query<Entregas>("DELETE FROM Entregas WHERE realizada = true;");
                con.Query<Entregas>("DELETE FROM Entregas WHERE recusada = true;");

                return true;
            }
            catch (Exception error)
            {
                Toast.MakeText(global::Android.App.Application.Context, error.Message, ToastLength.Long).Show();
                Toast.MakeText(Application.Context, error.Message, ToastLength.Long).Show();
                return false;
            }
        }
    }
}
