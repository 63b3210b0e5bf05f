/*
 * Wraps one GiftHistory from the gifting service for a single associated game and answers per-type
 * gift counts from it. GameGiftCenter swaps the wrapped object with UpdateInternal on each
 * refresh, so callers holding this wrapper see the new data.
 */
using Dalrovik.Beast.Gifting;
using Dalrovik.Beast.Games;

namespace Dalrovik.Beast.Internal
{
    public class GameGiftHistory : IGameGiftHistory
    {
        Gifting.GiftHistory history;

        public GameGiftHistory ( GiftHistory _history )
        {
            UpdateInternal ( _history );
        }

        public Gifting.GiftHistory History
        {
            get
            {
                return history;
            }
        }

        /// <summary>
        /// Replaces the wrapped history; the constructor also goes through this method.
        /// </summary>
        public void UpdateInternal ( GiftHistory _history )
        {
            history = _history;
        }

        public GameRef Association
        {
            get
            {
                return history.Association;
            }
        }

        /// <summary>
        /// Count for this type in AssociationSent, or 0 when the type has no entry.
        /// </summary>
        public int FromAssociation ( string type )
        {
            if ( history.AssociationSent.ContainsKey ( type ) )
            {
                return history.AssociationSent [ type ];
            }
            return 0;
        }

        /// <summary>
        /// Count for this type in PrincipalSent, or 0 when the type has no entry.
        /// </summary>
        public int ToAssociation ( string type )
        {
            if ( history.PrincipalSent.ContainsKey ( type ) )
            {
                return history.PrincipalSent [ type ];
            }
            return 0;
        }
    }
}
