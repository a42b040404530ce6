public partial class InterClient : UnityEngine.MonoBehaviour {

	/// <summary>
	/// Reads an item talk notice in the fixed wire order item id, seed, title, text, wraps the four
	/// values in a dictionary under the keys "item_id", "seed", "title" and "msg", and forwards it
	/// as NTF_ITEM_TALK. Listeners must read those exact key strings.
	/// </summary>
	void netNotifyItemTalk(InterMsg.ByteArray msg)
	{
		// The reads consume the buffer in sequence, so their order must match the sender's field
		// order. Swapping any two reads would shift every later field.
		int item_id = msg.readInt(); 
		int seed = msg.readInt(); 
		string title = readString(msg); 
		string m = readString(msg); 


		// The dictionary uses object keys and values, so listeners cast each value back: the ids
		// to int and the texts to string.
		System.Collections.Generic.Dictionary<object, object> dict = new System.Collections.Generic.Dictionary<object, object>();

		dict.Add("item_id", item_id);
		
		dict.Add("seed", seed);
		
		dict.Add("title", title);
		
		dict.Add("msg", m);
		
		
		dispatchMsg((int)InterMsgType.NTF_ITEM_TALK, dict);
	}


	/// <summary>
	/// Player talk carries no item id and no title. It reads only a seed and a text, then
	/// dispatches them as NTF_PLAYER_TALK under the same "seed" and "msg" keys used for item talk.
	/// </summary>
	void netNotifyPlayerTalk(InterMsg.ByteArray msg)
	{
		int seed = msg.readInt(); 
		string m = readString(msg); 


		System.Collections.Generic.Dictionary<object, object> dict = new System.Collections.Generic.Dictionary<object, object>();

		dict.Add("seed", seed);
		
		dict.Add("msg", m);
		
		
		dispatchMsg((int)InterMsgType.NTF_PLAYER_TALK, dict);
	}

	/// <summary>
	/// Updates one status effect on a known ghost. The ghost is found by the decimal string of its
	/// unsigned id. Its status slot is found by the status id, and a slot is created the first time
	/// that status id is seen. If the ghost is not known, the message is dropped and nothing is
	/// dispatched.
	/// </summary>
	void netNotifyStatusChange(InterMsg.ByteArray msg)
	{
		uint ID = msg.readUnsignedInt(); 
		int id = msg.readInt(); 
		int dura = msg.readInt(); 
		int param = msg.readInt(); 

		// Locking mGhosts keeps the ContainsKey check and the indexer read atomic against other
		// handlers that add ghosts under the same lock.
		lock (mMap.mGhosts)
		{
			// Ghost keys are decimal strings. For example, ID 1024 is stored and looked up as
			// "1024", so every handler must build the key the same way.
			string key = ID.ToString();
			if (mMap.mGhosts.ContainsKey(key))
			{
				InterMsg.InterGhost ghost = mMap.mGhosts[key];

				InterMsg.InterStatus status;
				if (ghost.mStatus.ContainsKey(id))
				{
                    // The `as` cast yields null when the stored value is not an InterStatus. The
                    // null check below then skips both the update and the dispatch.
                    status = ghost.mStatus[id] as InterMsg.InterStatus;
				}
				else
				{
					// The new status is stored first and then read back through the same cast, so
					// both branches reach the null check the same way.
					ghost.mStatus[id] = new InterMsg.InterStatus();
					status = ghost.mStatus[id] as InterMsg.InterStatus;
				}
				if (status != null)
				{
					status.id = id;
					status.dura = dura;
					status.param = param;

					// The payload is the live status object, not a copy, so listeners see later
					// in-place changes to it as well.
					System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>();

					dict.Add("ID", ID);
					dict.Add("status", status);

					dispatchMsg((int)InterMsgType.NTF_STATUSCHANGE, dict);
				}
			}
		}
	}

	/// <summary>
	/// Sets level and monster id on a ghost. A known ghost is updated and announced with its ID. An
	/// unknown one is created as a bare ghost holding only mID, level and monid, and no dispatch
	/// happens for that case.
	/// </summary>
	void netNotifyMonsterAddInfo(InterMsg.ByteArray msg)
	{
		uint ID = msg.readUnsignedInt(); 
		int level = msg.readInt(); 
		int monsterID = msg.readInt(); 

		lock (mMap.mGhosts)
		{
			if (mMap.mGhosts.ContainsKey(ID.ToString()))
			{
				InterMsg.InterGhost ghost = mMap.mGhosts[ID.ToString()];
				ghost.mLevel = level;
                ghost.monid = monsterID;
				
				// The payload here is the bare uint ID, not a dictionary.
				dispatchMsg(16193, ID);
			}
			else
			{
				InterMsg.InterGhost ghost = new InterMsg.InterGhost();
				ghost.mID = ID;
				ghost.mLevel = level;
                ghost.monid = monsterID;
				// Inserting the ghost and then removing its key from mRemoveGhosts means a removal
				// queued earlier for the same id no longer applies to this fresh entry.
				mMap.mGhosts.Add(ghost.mID.ToString(), ghost);

				// This lock is taken while mGhosts is still held. Code that needs both locks must
				// take them in this same order, mGhosts first, or the two threads can deadlock.
				lock (mMap.mRemoveGhosts)
				{
					mMap.mRemoveGhosts.Remove(ghost.mID.ToString());
				}
			}
		}


	}

	/// <summary>
	/// Stores a skill string and a pet id on the ghost keyed by ghostId. The preallocated ghost is
	/// used only when the key is missing, and then it is inserted with just mAI and petID set. No
	/// message is dispatched in either branch.
	/// </summary>
	void netNotifySlaveAddInfo(InterMsg.ByteArray msg)
	{
		uint ghostId = msg.readUnsignedInt(); 
		string skill = readString(msg); 
		uint petId = msg.readUnsignedInt(); 

		InterMsg.InterGhost g = new InterMsg.InterGhost();

		lock (mMap.mGhosts)
		{
			if (mMap.mGhosts.ContainsKey(ghostId.ToString()))
			{
				g = mMap.mGhosts[ghostId.ToString()];

				g.mAI = skill;
				g.petID = petId;
				
			}
			else
			{
				g.mAI = skill;
				g.petID = petId;

				mMap.mGhosts.Add(ghostId.ToString(), g);
			}
		}
	}
	
	/// <summary>
	/// Copies the PK value and PK state onto a known ghost and dispatches its uint ID. Unknown ids
	/// are ignored. Note the wire order: the value comes before the state.
	/// </summary>
	void netNotifyPKStateChange(InterMsg.ByteArray msg)
	{
		uint ID = msg.readUnsignedInt(); 
		int pkvalue = msg.readInt(); 
		int pkstate = msg.readInt(); 

		lock (mMap.mGhosts)
		{
			if (mMap.mGhosts.ContainsKey(ID.ToString()))
			{
				InterMsg.InterGhost ghost = mMap.mGhosts[ID.ToString()];
				ghost.mPKState = pkstate;
				ghost.mPKValue = pkvalue;
				
				dispatchMsg((int)InterMsgType.NTF_PLAYERPKSTATECHANGE, ID);
			}
		}
	}
	
	/// <summary>
	/// Records a map item's owner and type on the ghost table. A missing entry is created, and its
	/// key is taken off the removal list, as the monster handler also does. Nothing is dispatched
	/// in either branch.
	/// </summary>
	void netNotifyMapItemOwner(InterMsg.ByteArray msg)
	{
		// The id arrives as a signed int. It is cast to uint for mID while the key uses the int's
		// string. For a non-negative id such as 42, both forms give "42", which matches the keys
		// built by the uint-based handlers.
		int ID = msg.readInt(); 
		int itemOwner = msg.readInt(); 
		int itemType = msg.readInt(); 

		
		lock (mMap.mGhosts)
		{
			if (mMap.mGhosts.ContainsKey(ID.ToString()))
			{
				InterMsg.InterGhost ghost = mMap.mGhosts[ID.ToString()];
				ghost.mMapItemOwner = itemOwner;
				ghost.mMapItemType = itemType;
			}
			else
			{
				InterMsg.InterGhost ghost = new InterMsg.InterGhost();
				ghost.mID = (uint)ID;
				ghost.mMapItemOwner = itemOwner;
				ghost.mMapItemType = itemType;

				mMap.mGhosts.Add(ID.ToString(), ghost);
				// remove from remove list
				lock (mMap.mRemoveGhosts)
				{
					mMap.mRemoveGhosts.Remove(ID.ToString());
				}
			}
		}

	}

	/// <summary>
	/// Applies refine bonuses and next-level refine bonuses to one of the main character's items.
	/// The item is located by owner type: auction items by market_id, body items in slot table 1 by
	/// pos, store items in slot table 3 by pos, and anything else in mItems by pos.
	/// NTF_ITEM_EXTRA_CHANGE is sent with a null payload whether or not an item matched.
	/// </summary>
	void netItemExtraChangeNtfy(InterMsg.ByteArray msg)
	{
		int flags = msg.readInt(); 
		int update_type = msg.readInt(); 
		int typeId = msg.readInt(); 
		int pos = msg.readInt(); 
		int update_level = msg.readInt(); 
		int reserved = msg.readInt(); 
		int hp = msg.readInt(); 
		int mp = msg.readInt(); 
		int ac = msg.readInt(); 
		int ac_max = msg.readInt(); 
		int mac = msg.readInt(); 
		int mac_max = msg.readInt(); 
		int dc = msg.readInt(); 
		int dc_max = msg.readInt(); 
		int mc = msg.readInt(); 
		int mc_max = msg.readInt(); 
		int sc = msg.readInt(); 
		int sc_max = msg.readInt(); 
		int next_hp = msg.readInt(); 
		int next_mp = msg.readInt(); 
		int next_ac = msg.readInt(); 
		int next_ac_max = msg.readInt(); 
		int next_mac = msg.readInt(); 
		int next_mac_max = msg.readInt(); 
		int next_dc = msg.readInt(); 
		int next_dc_max = msg.readInt(); 
		int next_mc = msg.readInt(); 
		int next_mc_max = msg.readInt(); 
		int next_sc = msg.readInt(); 
		int next_sc_max = msg.readInt(); 
		// market_id is the last field and is read as a 64-bit value. It only matters for the
		// auction-house lookup, but the buffer always carries it.
		long market_id = msg.readInt64(); 

		InterMsg.InterItem item = null;
		if (flags == (int)InterMsgType.ITEM_OWNERTYPE_AUCTIONHOUSE)
		{
			lock (mMainCharacter.mItemsTypeDic_AuctionHouse)
			{
				 if(mMainCharacter.mItemsTypeDic_AuctionHouse.ContainsKey(market_id))
				{
					item = mMainCharacter.mItemsTypeDic_AuctionHouse[market_id];
				}
			}
		}
		else if(flags == (int)InterMsgType.ITEM_OWNERTYPE_BODY)
		{
			lock (mMainCharacter.mItemsTypeDic)
			{
				if(mMainCharacter.mItemsTypeDic[1].ContainsKey(pos))
				{
					item = mMainCharacter.mItemsTypeDic[1][pos];
				}
			}
		}
		else if(flags == (int)InterMsgType.ITEM_OWNERTYPE_STORE)
		{
			lock (mMainCharacter.mItemsTypeDic)
			{
				if(mMainCharacter.mItemsTypeDic[3].ContainsKey(pos))
				{
					item = mMainCharacter.mItemsTypeDic[3][pos];
				}
			}
		}
		else
		{
			lock (mMainCharacter.mItems)
			{
				if (mMainCharacter.mItems.ContainsKey(pos))
				{
					item = mMainCharacter.mItems[pos] as InterMsg.InterItem;
				}
			}
		}
		// The update applies only when the stored item still has the type id the server names. A
		// slot that now holds a different item is left unchanged.
		if(item != null && item.mTypeID == typeId)
		{
			item.mRefineHp = hp;
			item.mRefineMp = mp;
			item.mRefineAc = ac;
			item.mRefineAcMax = ac_max;
			item.mRefineMac = mac;
			item.mRefineMacMax = mac_max;
			item.mRefineDc = dc;
			item.mRefineDcMax = dc_max;
			item.mRefineMc = mc;
			item.mRefineMcMax = mc_max;
			item.mRefineSc = sc;
			item.mRefineScMax = sc_max;
			item.mNextRefineHp = next_hp;
			item.mNextRefineMp = next_mp;
			item.mNextRefineAc = next_ac;
			item.mNextRefineAcMax = next_ac_max;
			item.mNextRefineMac = next_mac;
			item.mNextRefineMacMax = next_mac_max;
			item.mNextRefineDc = next_dc;
			item.mNextRefineDcMax = next_dc_max;
			item.mNextRefineMc = next_mc;
			item.mNextRefineMcMax = next_mc_max;
			item.mNextRefineSc = next_sc;
			item.mNextRefineScMax = next_sc_max;
			// Only update_type 1 writes update_level into mSpiritLevel. Every other update type
			// changes only the refine fields.
			if (update_type == 1)
			{
				item.mSpiritLevel = update_level;
			}
		}
		// This notice is sent through AFEngine.MsgDispatch.SendMsg directly, not through
		// dispatchMsg as the other handlers here do.
		AFEngine.MsgDispatch.SendMsg((int)InterMsgType.NTF_ITEM_EXTRA_CHANGE, null);
	}

	/// <summary>
	/// Updates or creates one item in an owner-typed container. Auction-house items are keyed by
	/// market_id and all other owner types are keyed by slot position in mItemsTypeDic[sys_type]. A
	/// type id of zero or less marks the slot as emptied and removes the entry. A positive type id
	/// also refreshes the cached sub type from mItemDesp2. A listener is told through
	/// NTF_CHANGEITEM with the position, show_flags and sys_type.
	/// </summary>
	void netNotifyGoodsChange(InterMsg.ByteArray msg)
	{
		InterMsg.InterItem item;
		// The wire layout here adds sys_type at the front and ident_id, market_id and the spirit
		// level at the back, compared with netNotifyItemChange. The two readers are not
		// interchangeable.
		int sys_type = msg.readInt(); 
		int position = msg.readInt(); 
		int typeId = msg.readInt(); 
		int dura_max = msg.readInt(); 
		int dura = msg.readInt(); 
		int validation = msg.readInt(); 
		int remain_time = msg.readInt(); 
		int itemFlags = msg.readInt(); 
		int add_ac = msg.readInt(); 
		int add_mac = msg.readInt(); 
		int add_dc = msg.readInt(); 
		int add_mc = msg.readInt(); 
		int add_sc = msg.readInt(); 
		int luck = msg.readInt(); 
		int show_flags = msg.readInt();
		int protect = msg.readInt();
		int item_level = msg.readInt();
		int item_exp = msg.readInt();
		int add_hp = msg.readInt(); 
		int add_mp = msg.readInt(); 
		int crit_rate = msg.readInt();
		int zhui_increase = msg.readInt();
		int wash_pray_add_1 = msg.readInt();
		int wash_pray_flags_1 = msg.readInt();
		int wash_pray_add_2 = msg.readInt();
		int wash_pray_flags_2 = msg.readInt();
		int wash_pray_add_3 = msg.readInt();
		int wash_pray_flags_3 = msg.readInt();
		int wash_pray_add_4 = msg.readInt();
		int wash_pray_flags_4 = msg.readInt();
		int comat_effectiveness = msg.readInt(); 
		long ident_id = msg.readInt64();
		int maxUpgradeCount = msg.readInt();
		int spiritLevel = msg.readInt();
		long market_id = msg.readInt64();

		// gbFlag becomes true when GuildReSort has already dispatched per-slot change notices. The
		// single closing notice is then skipped so that listeners are not told twice.
		bool gbFlag = false;
		System.Collections.Generic.Dictionary<string, int> dict = new System.Collections.Generic.Dictionary<string, int>();
		int poskey = position;
		#region market
		// 拍卖行
		// 如果是拍卖行的,先处理
		if (sys_type == (int)InterMsgType.ITEM_OWNERTYPE_AUCTIONHOUSE)
		{
			// The auction branch is handled entirely inside this block and ends with a return, so
			// auction items never reach the slot-table code below.
			lock (mMainCharacter.mItemsTypeDic_AuctionHouse)
			{
				if (mMainCharacter.mItemsTypeDic_AuctionHouse.ContainsKey(market_id))
				{
					item = mMainCharacter.mItemsTypeDic_AuctionHouse[market_id] as InterMsg.InterItem;
					item.sys_type = sys_type;
					item.mTypeID = typeId;
					item.MarketID = market_id;
					item.mDuraMax = dura_max;
					item.mDuration = dura;
					item.mItemFlags = itemFlags;
					item.mAddAC = add_ac;
					item.mAddMAC = add_mac;
					item.mAddDC = add_dc;
					item.mAddMC = add_mc;
					item.mAddSC = add_sc;
					item.mAddHp = add_hp;
					item.mAddMp = add_mp;
					item.mLuck = luck;
					item.mProtect = protect;
					item.mValidation = validation;
					item.mRemainTime = remain_time;
					// The deadline turns the relative remaining time into an absolute one on
					// AFUtils.GetCurrentTime's clock. For example, remain_time 600 read at time
					// 1000 gives a deadline of 1600.
					item.mDeadline = remain_time + AFUtils.GetCurrentTime();
					item.mItemlevel = item_level;
					item.mItemexp = item_exp;
					item.mCritRate = crit_rate;
					item.mZipNum = zhui_increase;
					item.mWashPrayAdd1 = wash_pray_add_1;
					item.mWashPrayflags1 = wash_pray_flags_1;
					item.mWashPrayAdd2 = wash_pray_add_2;
					item.mWashPrayflags2 = wash_pray_flags_2;
					item.mWashPrayAdd3 = wash_pray_add_3;
					item.mWashPrayflags3 = wash_pray_flags_3;
					item.mWashPrayAdd4 = wash_pray_add_4;
					item.mWashPrayflags4 = wash_pray_flags_4;
					item.show_flags = show_flags;
					item.mComat_effectiveness = comat_effectiveness;
					item.ident_id = ident_id;
					item.mMaxUpgradeCount = maxUpgradeCount;
					item.mMaxSpiritLevel = spiritLevel;

					if (item.mTypeID <= 0)
					{
						if (sys_type == (int)GuildMsgDefine.INTER_ITEM_OWNERTYPE_BODY)
						{
							GuildReSort(position, sys_type);
							gbFlag = true;
						}
						else
						{
							// An emptied auction entry is dropped by its market id. This differs
							// from the slot-table branch, which removes by position.
							mMainCharacter.mItemsTypeDic_AuctionHouse.Remove(market_id);
						}
					}
					else
					{
						lock (mItemDesp2)
						{
							if (mItemDesp2.ContainsKey(item.mTypeID))
							{
								item.mSubType = mItemDesp2[item.mTypeID].SubType;
							}
						}
					}

				}
				else
				{
					// Unlike the slot-table branch below, a new auction item is stored even when
					// its type id is zero or less. Only the sub type lookup depends on a positive
					// id.
					item = new InterMsg.InterItem();
					item.sys_type = sys_type;
					item.mPosition = position;
					item.mTypeID = typeId;
					item.MarketID = market_id;
					item.mDuraMax = dura_max;
					item.mDuration = dura;
					item.mItemFlags = itemFlags;
					item.mAddAC = add_ac;
					item.mAddMAC = add_mac;
					item.mAddDC = add_dc;
					item.mAddMC = add_mc;
					item.mAddSC = add_sc;
					item.mAddHp = add_hp;
					item.mAddMp = add_mp;
					item.mLuck = luck;
					item.mProtect = protect;
					item.mValidation = validation;
					item.mRemainTime = remain_time;
					item.mDeadline = remain_time + AFUtils.GetCurrentTime();
					item.mItemlevel = item_level;
					item.mItemexp = item_exp;
					item.mCritRate = crit_rate;
					item.mZipNum = zhui_increase;
					item.mWashPrayAdd1 = wash_pray_add_1;
					item.mWashPrayflags1 = wash_pray_flags_1;
					item.mWashPrayAdd2 = wash_pray_add_2;
					item.mWashPrayflags2 = wash_pray_flags_2;
					item.mWashPrayAdd3 = wash_pray_add_3;
					item.mWashPrayflags3 = wash_pray_flags_3;
					item.mWashPrayAdd4 = wash_pray_add_4;
					item.mWashPrayflags4 = wash_pray_flags_4;
					item.show_flags = show_flags;
					item.mComat_effectiveness = comat_effectiveness;
					item.ident_id = ident_id;
					item.mMaxUpgradeCount = maxUpgradeCount;
					item.mMaxSpiritLevel = spiritLevel;
					if (item.mTypeID > 0)
					{
						lock (mItemDesp2)
						{
							if (mItemDesp2.ContainsKey(item.mTypeID))
							{
								item.mSubType = mItemDesp2[item.mTypeID].SubType;
							}
						}
					}

					mMainCharacter.mItemsTypeDic_AuctionHouse.Add(market_id, item);
				}
			}
			if (gbFlag)
			{

			}
			else
			{
				dict["position"] = position;
				dict["show_flags"] = show_flags;
				dict["sys_type"] = sys_type;
				dispatchMsg((int)InterMsgType.NTF_CHANGEITEM
				            , dict);
			}
			return;
		}
		#endregion
		// When the message targets the temporary store and key 3 is absent, an empty slot table is
		// created under key 3 before it is indexed.
		if (sys_type == (int)GuildMsgDefine.INTER_ITEM_OWNERTYPE_STORE_TEMP && !mMainCharacter.mItemsTypeDic.ContainsKey(3))
		{
			mMainCharacter.mItemsTypeDic.Add(3, new System.Collections.Generic.Dictionary<int, InterMsg.InterItem>());
		}
		lock (mMainCharacter.mItemsTypeDic)
		{
			// mItemsTypeDic[sys_type] is indexed directly, so a slot table for this owner type
			// must already exist, or the indexer throws KeyNotFoundException.
			if (mMainCharacter.mItemsTypeDic[sys_type].ContainsKey(poskey))
			{
				item = mMainCharacter.mItemsTypeDic[sys_type][poskey] as InterMsg.InterItem;
				item.sys_type = sys_type;
				item.mTypeID = typeId;
				item.MarketID = market_id;
				item.mDuraMax = dura_max;
				item.mDuration = dura;
				item.mItemFlags = itemFlags;
				item.mAddAC = add_ac;
				item.mAddMAC = add_mac;
				item.mAddDC = add_dc;
				item.mAddMC = add_mc;
				item.mAddSC = add_sc;
				item.mAddHp = add_hp;
				item.mAddMp = add_mp;
				item.mLuck = luck;
				item.mProtect = protect;
				item.mValidation = validation;
				item.mRemainTime = remain_time;
				item.mDeadline = remain_time + AFUtils.GetCurrentTime();
				item.mItemlevel = item_level;
				item.mItemexp = item_exp;
				item.mCritRate = crit_rate;
				item.mZipNum = zhui_increase;
				item.mWashPrayAdd1 = wash_pray_add_1;
				item.mWashPrayflags1 = wash_pray_flags_1;
				item.mWashPrayAdd2 = wash_pray_add_2;
				item.mWashPrayflags2 = wash_pray_flags_2;
				item.mWashPrayAdd3 = wash_pray_add_3;
				item.mWashPrayflags3 = wash_pray_flags_3;
				item.mWashPrayAdd4 = wash_pray_add_4;
				item.mWashPrayflags4 = wash_pray_flags_4;
				item.show_flags = show_flags;
				item.mComat_effectiveness = comat_effectiveness;
				item.ident_id = ident_id;
				item.mMaxUpgradeCount = maxUpgradeCount;
				item.mMaxSpiritLevel = spiritLevel;
				// A body-owned item that has been emptied is not simply removed. GuildReSort
				// compacts the higher slots and announces each move.
				if (item.mTypeID <= 0)
				{
					if (sys_type == (int)GuildMsgDefine.INTER_ITEM_OWNERTYPE_BODY)
					{
						GuildReSort(position, sys_type);
						gbFlag = true;
					}
					else
					{
						mMainCharacter.mItemsTypeDic[item.sys_type].Remove(poskey);
					}
				}
				else
				{
					lock (mItemDesp2)
					{
						if (mItemDesp2.ContainsKey(item.mTypeID))
						{
							item.mSubType = mItemDesp2[item.mTypeID].SubType;
						}
					}
				}

			}
			else
			{
				// A new slot item is stored only when its type id is positive. An empty-slot
				// notice for an unknown position therefore changes no state, although the change
				// notice is still dispatched.
				item = new InterMsg.InterItem();
				item.sys_type = sys_type;
				item.mPosition = position;
				item.mTypeID = typeId;
				item.MarketID = market_id;
				item.mDuraMax = dura_max;
				item.mDuration = dura;
				item.mItemFlags = itemFlags;
				item.mAddAC = add_ac;
				item.mAddMAC = add_mac;
				item.mAddDC = add_dc;
				item.mAddMC = add_mc;
				item.mAddSC = add_sc;
				item.mAddHp = add_hp;
				item.mAddMp = add_mp;
				item.mLuck = luck;
				item.mProtect = protect;
				item.mValidation = validation;
				item.mRemainTime = remain_time;
				item.mDeadline = remain_time + AFUtils.GetCurrentTime();
				item.mItemlevel = item_level;
				item.mItemexp = item_exp;
				item.mCritRate = crit_rate;
				item.mZipNum = zhui_increase;
				item.mWashPrayAdd1 = wash_pray_add_1;
				item.mWashPrayflags1 = wash_pray_flags_1;
				item.mWashPrayAdd2 = wash_pray_add_2;
				item.mWashPrayflags2 = wash_pray_flags_2;
				item.mWashPrayAdd3 = wash_pray_add_3;
				item.mWashPrayflags3 = wash_pray_flags_3;
				item.mWashPrayAdd4 = wash_pray_add_4;
				item.mWashPrayflags4 = wash_pray_flags_4;
				item.show_flags = show_flags;
				item.mComat_effectiveness = comat_effectiveness;
				item.ident_id = ident_id;
				item.mMaxUpgradeCount = maxUpgradeCount;
				item.mMaxSpiritLevel = spiritLevel;
				if (item.mTypeID > 0)
				{
					lock (mItemDesp2)
					{
						if (mItemDesp2.ContainsKey(item.mTypeID))
						{
							item.mSubType = mItemDesp2[item.mTypeID].SubType;
						}
					}
					mMainCharacter.mItemsTypeDic[item.sys_type][poskey] = item;
				}

			}
		}
		if (gbFlag)
		{

		}
		else
		{
			dict["position"] = position;
			dict["show_flags"] = show_flags;
			dict["sys_type"] = sys_type;
			dispatchMsg((int)InterMsgType.NTF_CHANGEITEM
			, dict);
		}
	}
  //帮会仓库道具重新排序
	public void GuildReSort(int pos, int sysType)
	{
		mGuildGoodsPosition.Clear();
		mGuildGoodsPosition.AddRange(mMainCharacter.mItemsTypeDic[sysType].Keys);
		// Ascending order matters. When key k moves to k - 1, key k - 1 has already moved, or else
		// it is pos itself, so no entry that has not yet moved is overwritten. Example with keys
		// {0,1,2,3} and pos 1: key 2 overwrites slot 1 and slot 2 is freed, then key 3 fills slot
		// 2, giving {0,1,2}.
		mGuildGoodsPosition.Sort();
		int iCount = mGuildGoodsPosition.Count;
		int dict_pos = 0;
		int oldPos = -1;
		int oldFlag = -1;

		int iChange = 0;

		for (int i = 0; i < iCount; ++i)
		{
			if (mGuildGoodsPosition[i] > pos)
			{
				++iChange;
				dict_pos = mGuildGoodsPosition[i];
				// Each item moves down one slot, not to the first free slot. With keys {0,1,3} and
				// pos 1, key 3 becomes 2 and slot 1 keeps its emptied item.
				int newPos = dict_pos - 1;
				oldPos = newPos;
				oldFlag = mMainCharacter.mItemsTypeDic[sysType][dict_pos].show_flags;
				mMainCharacter.mItemsTypeDic[sysType][newPos] = mMainCharacter.mItemsTypeDic[sysType][dict_pos];
				mMainCharacter.mItemsTypeDic[sysType][newPos].mPosition = newPos;
				mMainCharacter.mItemsTypeDic[sysType].Remove(dict_pos);

				System.Collections.Generic.Dictionary<string, int> dict = new System.Collections.Generic.Dictionary<string, int>();
				dict["position"] = oldPos;
				dict["sys_type"] = sysType;
				dict["show_flags"] = oldFlag;

				dispatchMsg((int)InterMsgType.NTF_CHANGEITEM, dict);

				// After the highest key has moved, its old position is now empty, so one extra
				// notice is sent for that vacated slot. It reuses the moved item's show_flags.
				if (i == iCount - 1)
				{
					System.Collections.Generic.Dictionary<string, int> dict2 = new System.Collections.Generic.Dictionary<string, int>();
					dict2["position"] = dict_pos;
					dict2["sys_type"] = sysType;
					dict2["show_flags"] = oldFlag;

					dispatchMsg((int)InterMsgType.NTF_CHANGEITEM, dict2);
				}
			}
		}
		// If no key lies above pos, the slot at pos is the last one. It is removed outright and
		// announced once. This path reads pos from the table, so pos must be present.
		if (iChange == 0)
		{
			oldPos = pos;
			oldFlag = mMainCharacter.mItemsTypeDic[sysType][oldPos].show_flags;

			mMainCharacter.mItemsTypeDic[sysType].Remove(oldPos);

			System.Collections.Generic.Dictionary<string, int> dict = new System.Collections.Generic.Dictionary<string, int>();
			dict["position"] = oldPos;
			dict["sys_type"] = sysType;
			dict["show_flags"] = oldFlag;
			dispatchMsg((int)InterMsgType.NTF_CHANGEITEM, dict);
		}
	}

	/// <summary>
	/// Updates one item of the main character by position alone, with no owner type on the wire.
	/// Positions inside the consign-sell range go to mConsignSellItems and are announced as
	/// NTF_CONSIGN_CHANGEITEM. All other positions go to mItems and are announced as
	/// NTF_CHANGEITEM. In both stores, a type id of zero or less removes an existing entry, and new
	/// entries are kept only when the type id is positive.
	/// </summary>
	void netNotifyItemChange(InterMsg.ByteArray msg)
	{
		int pos = -1;
		pos = msg.readInt(); 
		InterMsg.InterItem item;
		int typeId = msg.readInt(); 
		int dura_max = msg.readInt(); 
		int dura = msg.readInt(); 
		int validation = msg.readInt(); 
		int remain_time = msg.readInt(); 
		int itemFlags = msg.readInt(); 
		int add_ac = msg.readInt(); 
		int add_mac = msg.readInt(); 
		int add_dc = msg.readInt(); 
		int add_mc = msg.readInt(); 
		int add_sc = msg.readInt(); 
		int luck = msg.readInt(); 
		int show_flags = msg.readInt();
		int protect = msg.readInt();
		int item_level = msg.readInt();
		int item_exp = msg.readInt();
		int add_hp = msg.readInt(); 
		int add_mp = msg.readInt(); 
		int crit_rate = msg.readInt();
		int zhui_increase = msg.readInt();
		int wash_pray_add_1 = msg.readInt();
		int wash_pray_flags_1 = msg.readInt();
		int wash_pray_add_2 = msg.readInt();
		int wash_pray_flags_2 = msg.readInt();
		int wash_pray_add_3 = msg.readInt();
		int wash_pray_flags_3 = msg.readInt();
		int wash_pray_add_4 = msg.readInt();
		int wash_pray_flags_4 = msg.readInt();
		int comat_effectiveness = msg.readInt(); 
		int maxUpgradeCount = msg.readInt();
		// The message ends at the spirit level. There is no ident_id or market id, so this reader
		// must stay in step with its own wire layout, not with that of netNotifyGoodsChange.
		int spiritLevel = msg.readInt();
		System.Collections.Generic.Dictionary<string, int> dict = new System.Collections.Generic.Dictionary<string, int>();
		// Both range ends are inclusive: a pos equal to either bound is treated as a consign-sell
		// slot.
		if ((pos >= (int)InterMsgType.ITEM_POSITION_TYPE_CONSIGN_SELL_BEGIN)
			&& (pos <= (int)InterMsgType.ITEM_POSITION_TYPE_CONSIGN_SELL_END))
		{
			if (mMainCharacter.mConsignSellItems.ContainsKey(pos))
			{
				item = mMainCharacter.mConsignSellItems[pos] as InterMsg.InterItem;
				item.mTypeID = typeId;
				item.mDuraMax = dura_max;
				item.mDuration = dura;
				item.mItemFlags = itemFlags;
				item.mAddAC = add_ac;
				item.mAddMAC = add_mac;
				item.mAddDC = add_dc;
				item.mAddMC = add_mc;
				item.mAddSC = add_sc;
				item.mAddHp = add_hp;
				item.mAddMp = add_mp;
				item.mLuck = luck;
				item.mProtect = protect;
				item.mValidation = validation;
				item.mRemainTime = remain_time;
				item.mDeadline = remain_time + AFUtils.GetCurrentTime();
				item.mItemlevel = item_level;
				item.mItemexp = item_exp;
				item.mCritRate = crit_rate;
				item.mZipNum = zhui_increase;
				item.mWashPrayAdd1 = wash_pray_add_1;
				item.mWashPrayflags1 = wash_pray_flags_1;
				item.mWashPrayAdd2 = wash_pray_add_2;
				item.mWashPrayflags2 = wash_pray_flags_2;
				item.mWashPrayAdd3 = wash_pray_add_3;
				item.mWashPrayflags3 = wash_pray_flags_3;
				item.mWashPrayAdd4 = wash_pray_add_4;
				item.mWashPrayflags4 = wash_pray_flags_4;
				item.show_flags = show_flags;
				item.mComat_effectiveness = comat_effectiveness;
				item.mMaxUpgradeCount = maxUpgradeCount;
				item.mMaxSpiritLevel = spiritLevel;
				if (item.mTypeID <= 0)
				{
					mMainCharacter.mConsignSellItems.Remove(pos);
				}
				else
				{
					lock (mItemDesp2)
					{
						if (mItemDesp2.ContainsKey(item.mTypeID))
						{
							item.mSubType = mItemDesp2[item.mTypeID].SubType;
						}
					}
				}

			}
			else
			{
				item = new InterMsg.InterItem();
				item.mPosition = pos;
				item.mTypeID = typeId;
				item.mDuraMax = dura_max;
				item.mDuration = dura;
				item.mItemFlags = itemFlags;
				item.mAddAC = add_ac;
				item.mAddMAC = add_mac;
				item.mAddDC = add_dc;
				item.mAddMC = add_mc;
				item.mAddSC = add_sc;
				item.mAddHp = add_hp;
				item.mAddMp = add_mp;
				item.mLuck = luck;
				item.mProtect = protect;
				item.mValidation = validation;
				item.mRemainTime = remain_time;
				item.mDeadline = remain_time + AFUtils.GetCurrentTime();
				item.mItemlevel = item_level;
				item.mItemexp = item_exp;
				item.mCritRate = crit_rate;
				item.mZipNum = zhui_increase;
				item.mWashPrayAdd1 = wash_pray_add_1;
				item.mWashPrayflags1 = wash_pray_flags_1;
				item.mWashPrayAdd2 = wash_pray_add_2;
				item.mWashPrayflags2 = wash_pray_flags_2;
				item.mWashPrayAdd3 = wash_pray_add_3;
				item.mWashPrayflags3 = wash_pray_flags_3;
				item.mWashPrayAdd4 = wash_pray_add_4;
				item.mWashPrayflags4 = wash_pray_flags_4;
				item.show_flags = show_flags;
				item.mComat_effectiveness = comat_effectiveness;
				item.mMaxUpgradeCount = maxUpgradeCount;
				item.mMaxSpiritLevel = spiritLevel;
				if (item.mTypeID > 0)
				{
					lock (mItemDesp2)
					{
						if (mItemDesp2.ContainsKey(item.mTypeID))
						{
							item.mSubType = mItemDesp2[item.mTypeID].SubType;
						}
					}
					mMainCharacter.mConsignSellItems[item.mPosition] = item;
				}
			}
			// The payload carries only position and show_flags. Listeners of this path get no
			// sys_type, unlike netNotifyGoodsChange.
			dict["position"] = pos;
			dict["show_flags"] = show_flags;
			dispatchMsg((int)InterMsgType.NTF_CONSIGN_CHANGEITEM, dict);
		}
		else
		{
			// The lock on mItems covers lookup, update, removal and insertion as one step, so
			// another thread using the same lock cannot see a half-written item.
			lock (mMainCharacter.mItems)
			{
				if (mMainCharacter.mItems.ContainsKey(pos))
				{
					item = mMainCharacter.mItems[pos] as InterMsg.InterItem;
					item.mTypeID = typeId;
					item.mDuraMax = dura_max;
					item.mDuration = dura;
					item.mItemFlags = itemFlags;
					item.mAddAC = add_ac;
					item.mAddMAC = add_mac;
					item.mAddDC = add_dc;
					item.mAddMC = add_mc;
					item.mAddSC = add_sc;
					item.mAddHp = add_hp;
					item.mAddMp = add_mp;
					item.mLuck = luck;
					item.mProtect = protect;
					item.mValidation = validation;
					item.mRemainTime = remain_time;
					item.mDeadline = remain_time + AFUtils.GetCurrentTime();
					item.mItemlevel = item_level;
					item.mItemexp = item_exp;
					item.mCritRate = crit_rate;
					item.mZipNum = zhui_increase;
					item.mWashPrayAdd1 = wash_pray_add_1;
					item.mWashPrayflags1 = wash_pray_flags_1;
					item.mWashPrayAdd2 = wash_pray_add_2;
					item.mWashPrayflags2 = wash_pray_flags_2;
					item.mWashPrayAdd3 = wash_pray_add_3;
					item.mWashPrayflags3 = wash_pray_flags_3;
					item.mWashPrayAdd4 = wash_pray_add_4;
					item.mWashPrayflags4 = wash_pray_flags_4;
					item.show_flags = show_flags;
					item.mComat_effectiveness = comat_effectiveness;
					item.mMaxUpgradeCount = maxUpgradeCount;
					item.mMaxSpiritLevel = spiritLevel;
					if (item.mTypeID <= 0)
					{
						mMainCharacter.mItems.Remove(pos);
					}
					else
					{
						lock (mItemDesp2)
						{
							if (mItemDesp2.ContainsKey(item.mTypeID))
							{
								item.mSubType = mItemDesp2[item.mTypeID].SubType;
							}
						}
					}

				}
				else
				{
					item = new InterMsg.InterItem();
					item.mPosition = pos;
					item.mTypeID = typeId;
					item.mDuraMax = dura_max;
					item.mDuration = dura;
					item.mItemFlags = itemFlags;
					item.mAddAC = add_ac;
					item.mAddMAC = add_mac;
					item.mAddDC = add_dc;
					item.mAddMC = add_mc;
					item.mAddSC = add_sc;
					item.mAddHp = add_hp;
					item.mAddMp = add_mp;
					item.mLuck = luck;
					item.mProtect = protect;
					item.mValidation = validation;
					item.mRemainTime = remain_time;
					item.mDeadline = remain_time + AFUtils.GetCurrentTime();
					item.mItemlevel = item_level;
					item.mItemexp = item_exp;
					item.mCritRate = crit_rate;
					item.mZipNum = zhui_increase;
					item.mWashPrayAdd1 = wash_pray_add_1;
					item.mWashPrayflags1 = wash_pray_flags_1;
					item.mWashPrayAdd2 = wash_pray_add_2;
					item.mWashPrayflags2 = wash_pray_flags_2;
					item.mWashPrayAdd3 = wash_pray_add_3;
					item.mWashPrayflags3 = wash_pray_flags_3;
					item.mWashPrayAdd4 = wash_pray_add_4;
					item.mWashPrayflags4 = wash_pray_flags_4;
					item.show_flags = show_flags;
					item.mComat_effectiveness = comat_effectiveness;
					item.mMaxUpgradeCount = maxUpgradeCount;
					item.mMaxSpiritLevel = spiritLevel;
					if (item.mTypeID > 0)
					{
						lock (mItemDesp2)
						{
							if (mItemDesp2.ContainsKey(item.mTypeID))
							{
								item.mSubType = mItemDesp2[item.mTypeID].SubType;
							}
						}
						mMainCharacter.mItems[item.mPosition] = item;
					}
				}
			}
			dict["position"] = pos;
			dict["show_flags"] = show_flags;
			dispatchMsg((int)InterMsgType.NTF_CHANGEITEM, dict);
		}
		
	}
	
	/// <summary>
	/// Updates a consign-sell slot from a shorter wire layout that ends at comat_effectiveness. It
	/// reads neither an upgrade count nor a spirit level, so those fields keep their earlier values
	/// on existing items. No sub type lookup is done here.
	/// </summary>
	void netNotifyConsignItemChange(InterMsg.ByteArray msg)
	{
		int pos = msg.readInt(); 
		int typeId = msg.readInt(); 
		int dura_max = msg.readInt(); 
		int dura = msg.readInt(); 
		int validation = msg.readInt(); 
		int remain_time = msg.readInt(); 
		int itemFlags = msg.readInt(); 
		int add_ac = msg.readInt(); 
		int add_mac = msg.readInt(); 
		int add_dc = msg.readInt(); 
		int add_mc = msg.readInt(); 
		int add_sc = msg.readInt(); 
		int luck = msg.readInt(); 
		int show_flags = msg.readInt();
		int protect = msg.readInt();
		int item_level = msg.readInt();
		int item_exp = msg.readInt();
		int add_hp = msg.readInt(); 
		int add_mp = msg.readInt(); 
		int crit_rate = msg.readInt();
		int zhui_increase = msg.readInt();
		int wash_pray_add_1 = msg.readInt();
		int wash_pray_flags_1 = msg.readInt();
		int wash_pray_add_2 = msg.readInt();
		int wash_pray_flags_2 = msg.readInt();
		int wash_pray_add_3 = msg.readInt();
		int wash_pray_flags_3 = msg.readInt();
		int wash_pray_add_4 = msg.readInt();
		int wash_pray_flags_4 = msg.readInt();
		int comat_effectiveness = msg.readInt(); 
	
		InterMsg.InterItem item;
		
		if (mMainCharacter.mConsignSellItems.ContainsKey(pos))
		{
			item = mMainCharacter.mConsignSellItems[pos] as InterMsg.InterItem;
			item.mTypeID = typeId;
			item.mDuraMax = dura_max;
			item.mDuration = dura;
			item.mItemFlags = itemFlags;
			item.mAddAC = add_ac;
			item.mAddMAC = add_mac;
			item.mAddDC = add_dc;
			item.mAddMC = add_mc;
			item.mAddSC = add_sc;
			item.mAddHp = add_hp;
			item.mAddMp = add_mp;
			item.mLuck = luck;
			item.show_flags = show_flags;
			item.mProtect = protect;
			item.mValidation = validation;
			item.mRemainTime = remain_time;
			item.mDeadline = remain_time + AFUtils.GetCurrentTime();
			item.mItemlevel = item_level;
			item.mItemexp = item_exp;
			item.mCritRate = crit_rate;
			item.mZipNum = zhui_increase;
			item.mWashPrayAdd1 = wash_pray_add_1;
			item.mWashPrayflags1 = wash_pray_flags_1;
			item.mWashPrayAdd2 = wash_pray_add_2;
			item.mWashPrayflags2 = wash_pray_flags_2;
			item.mWashPrayAdd3 = wash_pray_add_3;
			item.mWashPrayflags3 = wash_pray_flags_3;
			item.mWashPrayAdd4 = wash_pray_add_4;
			item.mWashPrayflags4 = wash_pray_flags_4;
			item.mComat_effectiveness = comat_effectiveness;
			// Setting the type id to zero or less clears the slot. The updated object is still
			// modified before removal, so any holder of a reference sees the emptied values.
			if(item.mTypeID <= 0)
			{
				mMainCharacter.mConsignSellItems.Remove(pos);
			}
			
		}
		else
		{
			item = new InterMsg.InterItem();
			item.mPosition = pos;
			item.mTypeID = typeId;
			item.mDuraMax = dura_max;
			item.mDuration = dura;
			item.mItemFlags = itemFlags;
			item.mAddAC = add_ac;
			item.mAddMAC = add_mac;
			item.mAddDC = add_dc;
			item.mAddMC = add_mc;
			item.mAddSC = add_sc;
			item.mAddHp = add_hp;
			item.mAddMp = add_mp;
			item.mLuck = luck;
			item.mProtect = protect;
			item.mValidation = validation;
			item.mRemainTime = remain_time;
			item.mDeadline = remain_time + AFUtils.GetCurrentTime();
			item.mItemlevel = item_level;
			item.mItemexp = item_exp;
			item.mCritRate = crit_rate;
			item.mZipNum = zhui_increase;
			item.mWashPrayAdd1 = wash_pray_add_1;
			item.mWashPrayflags1 = wash_pray_flags_1;
			item.mWashPrayAdd2 = wash_pray_add_2;
			item.mWashPrayflags2 = wash_pray_flags_2;
			item.mWashPrayAdd3 = wash_pray_add_3;
			item.mWashPrayflags3 = wash_pray_flags_3;
			item.mWashPrayAdd4 = wash_pray_add_4;
			item.mWashPrayflags4 = wash_pray_flags_4;
			item.mComat_effectiveness = comat_effectiveness;
			item.show_flags = show_flags;
			// As in the other handlers, a new entry is stored only when its type id is positive.
			if (item.mTypeID > 0)
			{
				mMainCharacter.mConsignSellItems[item.mPosition] = item;
			}
			
		}
		
		
		// The payload is the bare int position, not a dictionary. Listeners of
		// NTF_CONSIGN_CHANGEITEM must therefore handle both forms, since netNotifyItemChange sends
		// a dictionary on the same message id.
		dispatchMsg((int)InterMsgType.NTF_CONSIGN_CHANGEITEM, pos);
	}
}
