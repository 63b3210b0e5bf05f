/*
 * Declares the trade market errors. TradeMarketException derives from BeastException, and three
 * failures derive from it: too many items for sale, item already sold, and item not available.
 * None adds data or a message, so one catch of TradeMarketException covers all three.
 */
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast {
    public class TradeMarketException : BeastException {
        public TradeMarketException()
        : base() {
        }
    }

    public class TooManyItemsForSaleException : TradeMarketException {
        public TooManyItemsForSaleException()
        : base() {
        }
    }

    public class ItemAlreadySoldException : TradeMarketException {
        public ItemAlreadySoldException()
        : base() {
        }
    }

    public class ItemNotAvailableException : TradeMarketException {
        public ItemNotAvailableException()
        : base() {
        }
    }

}
