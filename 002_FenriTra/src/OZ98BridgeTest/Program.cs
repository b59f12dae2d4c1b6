/*
 * Drives a MAX77533 regulator through a bridge opened on the port named by the first command-line
 * argument. Each setter is followed by its matching getter, and every call's result is printed.
 * The run ends with discharge switched on and off, the regulator disabled and the bridge closed.
 */
using FenriTra;
using System;

namespace OZ98BridgeTest
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no argument, args[0] throws before any port is opened.
            UsbGate bridge = new UsbGate(args[0]);
            MAX77533 vreg = new MAX77533(bridge);
            float volts;
            MAX77533.Mode mode;
            byte softStart;
            int limit;
            // Each line prints the call's return value; getter lines also print the value read
            // out.
            Console.WriteLine("setVOUT(1.8): {0}", vreg.setVOUT(1.8f));
            Console.WriteLine("getVOUT: {0} {1}", vreg.getVOUT(out volts), volts);
            Console.WriteLine("enable: {0}", vreg.enable());
            Console.WriteLine("setMode(FPWM): {0}", vreg.setMode(MAX77533.Mode.FPWM));
            Console.WriteLine("getMode: {0} {1}", vreg.getMode(out mode), mode);
            Console.WriteLine("setSoftStartMs(4): {0}", vreg.setSoftStartMs(4));
            Console.WriteLine("getSoftStartMs: {0} {1}", vreg.getSoftStartMs(out softStart), softStart);
            Console.WriteLine("setPeakCurrentLimit(2000): {0}", vreg.setPeakCurrentLimit(2000));
            Console.WriteLine("getPeakCurrentLimit: {0} {1}", vreg.getPeakCurrentLimit(out limit), limit);
            Console.WriteLine("dischargeEnable: {0}", vreg.dischargeEnable());
            Console.WriteLine("dischargeDisable: {0}", vreg.dischargeDisable());
            Console.WriteLine("disable: {0}", vreg.disable());
            bridge.close();
        }
    }
}
