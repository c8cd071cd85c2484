using SQLite;
using System;

namespace AlvoVo
{
    public class Entregas
    {
        /// <summary>
        /// The delivery number is the key, so it is unique per database.
        /// </summary>
        [PrimaryKey]
        public long entrega { get; set; }
        public DateTime data { get; set; }
        public string hora { get; set; }
        public string nome { get; set; }
        public string endereco { get; set; }
        public string telefone { get; set; }
        /// <summary>
        /// Holds the XML of ordered items that the delivery screen parses.
        /// </summary>
        public string dados { get; set; }
        /// <summary>
        /// Open deliveries have both flags false; done sets realizada, refused sets recusada.
        /// </summary>
        public bool realizada { get; set; }
        public bool recusada { get; set; }
        public string formapagto { get; set; }
        public double valor { get; set; }
        public double tarifa { get; set; }
        public string obs { get; set; }
    }

    public class Pendentes
    {
        [PrimaryKey]
        public long entrega { get; set; }
        public DateTime data { get; set; }
        public string hora { get; set; }
        public string endereco { get; set; }
        public double valor { get; set; }
    }

    public class entregasrow
    {
        public long entrega { get; set; }
        public DateTime data { get; set; }
        public string hora { get; set; }
        public string nome { get; set; }
        public string endereco { get; set; }
        public string numero { get; set; }
        public string bairro { get; set; }
        public double valor { get; set; }
        public string obs { get; set; }
    }
    public class pendentesrow
    {
        public long entrega { get; set; }
        public string nome { get; set; }
        public string endereco { get; set; }
        public string telefone { get; set; }
    }   

    public class itensrows
    {
        public long produto { get; set; }
        public double qtde { get; set; }
        public double valor { get; set; }
        public string descricao { get; set; }
        public string detalhe { get; set; }

    }

     public class formapagtorow
    {
        public string descricao  { get; set; }

    }

    public class transmissoes
    {
        /// <summary>
        /// The time of the transmission is the key, so two with the same time cannot both be
        /// stored.
        /// </summary>
        [PrimaryKey]
        public DateTime hora { get; set; }
        public string conteudo { get; set; }
    }
    public class entregadorrow
    {
        public long id { get; set; }
        public string nome { get; set; }
    }

}
