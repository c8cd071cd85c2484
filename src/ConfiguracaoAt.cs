/*
 * Screen that edits three app preferences (the server address, the courier code and the courier
 * name) and offers to wipe and recreate the local database. OnCreate fills the fields from the
 * default shared preferences. The save button writes them back and closes the screen. The database
 * button hands ApagarBancoDados to publico.Dialogo as the callback for a confirmation dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Widget;

namespace AlvoVo
{
    [Activity(Label = "Configurações", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ConfiguracaoAt : Activity
    {
        private BDados bd = new BDados();

        private ISharedPreferences config;
        private ISharedPreferencesEditor editar;

        private EditText eEndServ;
        private EditText eCodEnt;
        private EditText eNomeEnt;

        private Button bGravar;
        private Button bIniciar;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Configuracoes);

            eEndServ = FindViewById<EditText>(Resource.Id.eenderecoservidor);
            eCodEnt  = FindViewById<EditText>(Resource.Id.ecodentregador);
            eNomeEnt = FindViewById<EditText>(Resource.Id.enomeentregador);

            bGravar = FindViewById<Button>(Resource.Id.bgravarconfigs);
            bGravar.Click += (s, e) => { GravarConfiguracoes();};
            
			bIniciar = FindViewById<Button>(Resource.Id.bcriarbanco);
            bIniciar.Click += (s,e) => {publico.Dialogo(this, "BANCO DE DADOS", "Apagar Banco de Dados Atual", "SIM", "NAO", ApagarBancoDados); };


            config = PreferenceManager.GetDefaultSharedPreferences(this);
            try
            {
                eEndServ.Text = config.GetString("endservidor", "").Trim();
                // codentregador is stored as a long. If that key holds another type, GetLong
                // throws, which ends in the catch with a toast.
                eCodEnt.Text = config.GetLong("codentregador", 0).ToString();
                eNomeEnt.Text = config.GetString("nomeentregador", "").Trim();
                
            }
            catch (Exception error1)
            {
                Toast.MakeText(this, error1.Message, ToastLength.Long).Show();
                Toast.MakeText(this, error1.Message, ToastLength.Long).Show();
            }
        }

        private void ApagarBancoDados(object s, DialogClickEventArgs e)
        {
            // Return values are ignored, so CriarBancoDados runs whatever ApagarBD returned.
            bd.ApagarBD();
            // Recreates the empty tables after deletion, in a new file on a fresh connection.
            bd.CriarBancoDados();
        }


        
        /// <summary>
        /// Método para gravar as configurações
        /// </summary>
        private void GravarConfiguracoes()
        {
            try
            {
                editar = config.Edit();
                editar.PutString("endservidor", eEndServ.Text.Trim());
                // long.Parse throws on an empty or non-numeric code such as "12a". That skips
                // Apply and Finish, so nothing is saved and the screen stays open with a toast.
                editar.PutLong("codentregador", long.Parse(eCodEnt.Text));
                editar.PutString("nomeentregador", eNomeEnt.Text.Trim());
                // Apply commits the edits in the background, and Finish then returns to the
                // calling screen.
                editar.Apply();
                GC.Collect();
                Finish();
            }
            catch (Exception error)
            {
                Toast.MakeText(this, error.Message, ToastLength.Long).Show();
                Toast.MakeText(this, error.Message, ToastLength.Long).Show();
            }
        }
        
    }
}
