namespace InterMsg
{
	/// <summary>
	/// The static data of one mount type (InterClient.mMountDesp, keyed by mType_id): what it adds
	/// to its rider.
	/// </summary>
	public class InterMountDef
	{
		public int mType_id;
		public int mResource_id;
		public int mCoin_id;
		public string mName = "";
		public string mDesp = "";
		public int mAdd_hp;
		public int mAdd_mp;
		public int mAdd_ac;
		public int mAdd_acmax;
		public int mAdd_mac;
		public int mAdd_macmax;
		public int mAdd_dc;
		public int mAdd_dcmax;
		public int mAdd_mc;
		public int mAdd_mcmax;
		public int mAdd_sc;
		public int mAdd_sc_max;
		public int mAdd_luck;
		public int mAdd_crit_rate;
		public int mAdd_accuracy;
		public int mAdd_dodge;
		public int mAdd_xuxue_prob;
		public int mAdd_xuxue_pre;
		public int mAdd_hp_pres;
		public int mAdd_mp_pres;
		public int mAdd_ac_pres;
		public int mAdd_mac_pres;
		public int mAdd_crit_rate_pres;
		public int mAdd_Speed;
		public int mAdd_comat_effectiveness;
	}
}
