/*
 * Bundles the main form, a RicetteConto and two extraction flags into one object, set once by the
 * constructor.
 */
namespace SolleFen
{
	public class tmpData
	{
		public FormMain fm;
		public RicetteConto rics;
		public bool estraiCodice;
		public bool estraiTesti;
		public tmpData(FormMain fm,RicetteConto rics,bool estraiCodice, bool estraiTesti)
		{
			this.fm=fm;
			this.rics=rics;
			this.estraiCodice=estraiCodice;
			this.estraiTesti=estraiTesti;
		}
	}
}
