// The bonus's flying text: it flies and fades as a coin text does.
public class BonusText : CoinText {
}
