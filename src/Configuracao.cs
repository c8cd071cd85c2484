/*
 * Maps a courier's numeric code, name and server address to a sqlite-net row keyed by id.
 */
using SQLite;  

namespace AlvoVo
{
    public class Configuracao
    {
        [PrimaryKey]
        public int id { get; set; }
        public int entregador { get; set; }

        public string nome { get; set; }
        public string servidor { get; set; }
    }
   
}
