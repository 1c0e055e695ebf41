/*
 * Holds one list row: a numeric ID, image address and description.
 */
namespace PAP_GoFast_Desktop.Interfaces.Dashboard
{
    public class ListaPersonalizada
    {
        public int ID { get; set; }
        public string ImageUT { get; set; }
        public string Descri { get; set; }
    }
}
