/*
 * Reads and writes the stored options through a new OptionsDAL on each call, so nothing is cached
 * here.
 */
using GarriNor.Data_Access_Layer;
using GarriNor.Entities;

namespace GarriNor.Clases
{
    public class OptionsController
    {
        public ENOpciones getOptions()
        {
            return new OptionsDAL().GetOptions();
        }

        public void SetOptions(ENOpciones opciones)
        {
            new OptionsDAL().SetOptions(opciones);
        }
    }
}
