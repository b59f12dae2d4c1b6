namespace MAX40109
{
    public class MAX40109GUI
    {
        // Values are the interfaceComboBox indexes.
        public enum serialIF { ow = 0, spi = 1, i2c = 2 }
    }
}
