// Os números dos recursos do app. Num telefone, a compilação do Android gera esta classe a partir
// dos layouts em Resources/layout; aqui o repositório a guarda, e cada id de um layout está nela.
[assembly: global::Android.Runtime.ResourceDesignerAttribute("AlvoVo.Resource", IsApplication = true)]

namespace AlvoVo
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int bconfiguracoes = 0x7f080000;
            public const int bcriarbanco = 0x7f080001;
            public const int bentregue = 0x7f080002;
            public const int bgravarconfigs = 0x7f080003;
            public const int brecusado = 0x7f080004;
            public const int ecodentregador = 0x7f080005;
            public const int eenderecoservidor = 0x7f080006;
            public const int enomeentregador = 0x7f080007;
            public const int lentregas = 0x7f080008;
            public const int lformasp = 0x7f080009;
            public const int listitens = 0x7f08000a;
            public const int tcodigo = 0x7f08000b;
            public const int tcomanda_cod = 0x7f08000c;
            public const int tcomanda_data = 0x7f08000d;
            public const int tdata = 0x7f08000e;
            public const int tdescricao = 0x7f08000f;
            public const int tdetalhe = 0x7f080010;
            public const int tendereco = 0x7f080011;
            public const int tnome = 0x7f080012;
            public const int tobs = 0x7f080013;
            public const int tpagamento = 0x7f080014;
            public const int tproduto = 0x7f080015;
            public const int tqtde = 0x7f080016;
            public const int ttelefone = 0x7f080017;
            public const int tvalor = 0x7f080018;
        }

        public partial class Layout
        {
            public const int Configuracoes = 0x7f0b0000;
            public const int LinhaEntregadores = 0x7f0b0001;
            public const int LinhaEntregas = 0x7f0b0002;
            public const int LinhaFormasPagto = 0x7f0b0003;
            public const int LinhaItens = 0x7f0b0004;
            public const int LinhaPendentes = 0x7f0b0005;
            public const int Principal = 0x7f0b0006;
            public const int SelecaoFormaPagto = 0x7f0b0007;
            public const int TelaEntrega = 0x7f0b0008;
        }
    }
}
