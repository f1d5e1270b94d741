/*
 * Registers each message class of this group with a ProtoBuf.Net.MsgFactory that the caller passes
 * in, using one RegCreator call per type.
 */
namespace game_common.net_msg
{
	public class TankMsg_register
	{
		/// <summary>
		/// The method is static and keeps no state. A new message class needs its own RegCreator
		/// line added here to be registered.
		/// </summary>
		public static void Register(ProtoBuf.Net.MsgFactory factory)
		{
			factory.RegCreator<MsgUpdateTankInfo>();
			factory.RegCreator<MsgBuyTank>();
			factory.RegCreator<MsgEquipTank>();
			factory.RegCreator<MsgStrengthTank>();
			factory.RegCreator<MsgQuickStrength>();
			factory.RegCreator<MsgBuyCoating>();
			factory.RegCreator<MsgEquipCoating>();
			factory.RegCreator<MsgBuySign>();
			factory.RegCreator<MsgEquipSign>();
			factory.RegCreator<MsgExchangeCoin>();
			factory.RegCreator<MsgExchangeCode>();
			factory.RegCreator<MsgUpdateBlueprintInfo>();
			factory.RegCreator<MsgUnlockBlueprint>();
			factory.RegCreator<MsgMakeTank>();
			factory.RegCreator<MsgTankTempData>();
			factory.RegCreator<MsgSellTank>();
			factory.RegCreator<MsgRefreshTankAttribute>();
			factory.RegCreator<MsgPutTankToLibrary>();
			factory.RegCreator<MsgAddTankLibraryNum>();
			factory.RegCreator<MsgUpBlueprintQuality>();
			factory.RegCreator<MsgBlueprintProgress>();
		}
	}
}
