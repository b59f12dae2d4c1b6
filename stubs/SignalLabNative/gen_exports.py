#!/usr/bin/env python3
# Stand-in for the native SignalLab package (VSSignalLabPkg260.bpl): writes the C source of a library that exports every
# entry point 003 declares with its C signature and forwards each call to one dispatcher registered by NativeBridge.cs.
# Usage: gen_exports.py OUT.c IMPORT_DIR [TYPE_DIR_OR_FILE...]  (imports come from IMPORT_DIR, enums/interfaces/delegates from all)
import os, re, sys

LIB = "VSSignalLabPkg260.bpl"
PRIM = {"IntPtr": "p", "nint": "p", "UIntPtr": "p", "nuint": "p", "double": "d", "Double": "d", "int": "i4", "Int32": "i4",
        "uint": "u4", "UInt32": "u4", "long": "i8", "Int64": "i8", "ulong": "u8", "UInt64": "u8", "bool": "b", "Boolean": "b",
        "void": "v", "short": "i2", "Int16": "i2", "ushort": "u2", "UInt16": "u2", "byte": "u1", "Byte": "u1", "sbyte": "i1", "SByte": "i1"}
CTYPE = {"v": "void", "p": "void *", "d": "double", "b": "int", "s": "const uint16_t *", "c": "void *", "D": "void *",
         "i1": "int8_t", "u1": "uint8_t", "i2": "int16_t", "u2": "uint16_t", "i4": "int32_t", "u4": "uint32_t", "i8": "int64_t", "u8": "uint64_t"}


def sources(root):
    if os.path.isfile(root):
        yield from read(root)
    for d, _, files in os.walk(root):
        for f in sorted(files):
            if f.endswith(".cs"):
                yield from read(os.path.join(d, f))


def read(path):
    text = open(path, encoding="utf-8-sig").read()
    yield path, re.sub(r"//[^\n]*|/\*.*?\*/", " ", text, flags=re.S)


def ctype(kind):
    return CTYPE[kind[1:] if kind[0] == "e" else kind[0] if kind[0] == "D" else kind]


def closing(text, i, open_, close):
    depth = 0
    for j in range(i, len(text)):
        depth += text[j] == open_
        depth -= text[j] == close
        if depth == 0:
            return j
    raise ValueError("unbalanced " + open_)


def split_top(s):
    parts, depth, cur = [], 0, ""
    for ch in s:
        depth += ch in "[(<"
        depth -= ch in "])>"
        if ch == "," and depth == 0:
            parts.append(cur)
            cur = ""
        else:
            cur += ch
    return [p.strip() for p in parts + [cur] if p.strip()]


def main(out, import_dir, *type_dirs):
    enums, others = {}, {}
    for root in (import_dir,) + type_dirs:
        for _, text in sources(root):
            for name, base in re.findall(r"\benum\s+(\w+)\s*(?::\s*([\w.]+))?\s*\{", text):
                enums[name] = "e" + PRIM[(base or "int").split(".")[-1]]
            others.update((n, "c") for n in re.findall(r"\binterface\s+(\w+)", text))
            others.update((n, "D") for n in re.findall(r"\bdelegate\s+[\w.<>\[\]]+\s+(\w+)\s*\(", text))

    entries = {}
    for path, text in sources(import_dir):
        aliases = dict(re.findall(r"\busing\s+(\w+)\s*=\s*([\w.:]+)\s*;", text))
        consts = dict(re.findall(r"\bconst\s+string\s+(\w+)\s*=\s*\"([^\"]*)\"", text))
        for m in re.finditer(r"\[\s*(?:global::)?(?:System\.Runtime\.InteropServices\.)?DllImport\s*\(", text):
            args = split_top(text[m.end():closing(text, m.end() - 1, "(", ")")])
            lib = args[0].strip('"') if args[0].startswith('"') else consts[args[0]]
            if lib != LIB:
                continue
            decl = text[closing(text, m.start(), "[", "]") + 1:].split(";", 1)[0]
            head, params = decl.split("(", 1)
            head = head.split()
            name, ret = head[-1], head[-2]
            entry = dict(a.split("=", 1) for a in (x.replace(" ", "") for x in args[1:])).get("EntryPoint", name).strip('"')
            owner = re.findall(r"\bclass\s+\w+\s*(?::\s*([\w.:]+))?", text[:m.start()])
            kinds = []
            for t, is_param in [(ret, False)] + [(p, True) for p in split_top(params[:params.rindex(")")])]:
                wide = "LPWStr" in t
                if is_param:
                    t = re.sub(r"\[.*?\]", "", t).split()
                    if t[0] in ("ref", "out", "in", "params"):
                        sys.exit(f"{path}: {entry}: unsupported parameter {' '.join(t)}")
                    t = t[-2]
                t = aliases.get(t.replace("global::", ""), t).replace("global::", "")
                short = t.split(".")[-1]
                if t.endswith("*"):
                    k = "p"
                elif short in ("string", "String"):
                    k = "s" if wide and is_param else None
                elif short in PRIM:
                    k = PRIM[short]
                elif short == "CallbackDelegateType" or others.get(short) == "D":
                    if "." not in t and short == "CallbackDelegateType":  # nested in the base of the declaring handler class
                        t = (owner[-1] if owner else "") + "." + short
                    k = "D" + ".".join([x for x in re.split(r"[.:]+", t) if x][-2:])
                else:
                    k = enums.get(short) or others.get(short)
                if k is None or (k[0] in "sDc" and not is_param) or (k == "v" and is_param):
                    sys.exit(f"{path}: {entry}: cannot map type {t}")
                kinds.append(k)
            sig = kinds[0] + "(" + ",".join(kinds[1:]) + ")"
            if entries.setdefault(entry, sig) != sig:
                sys.exit(f"{path}: {entry}: signature {sig} differs from {entries[entry]}")

    lines = ["/* Generated by stubs/SignalLabNative/gen_exports.py from the DllImport declarations of 003: do not edit. */",
             "#include <stdint.h>", "#include <stdio.h>", "#include <string.h>",
             "#define X __attribute__((visibility(\"default\")))",
             "typedef void (*sl_dispatch_t)(int, int64_t *, int64_t *);",
             "static sl_dispatch_t sl_dispatch;",
             f"static const char *const sl_info[{len(entries)}] = {{"]
    lines += [f'  "{e} {s}",' for e, s in entries.items()]
    lines += ["};",
              "X void SLEngine_SetDispatcher(sl_dispatch_t fn) { sl_dispatch = fn; }",
              f"X int SLEngine_EntryCount(void) {{ return {len(entries)}; }}",
              "X const char *SLEngine_EntryInfo(int i) { return sl_info[i]; }",
              "static int64_t sl_call(int i, int64_t *a) {",
              "  int64_t r = 0;",
              "  if (sl_dispatch) sl_dispatch(i, a, &r); else fprintf(stderr, \"" + LIB + ": %s called before NativeBridge.Install()\\n\", sl_info[i]);",
              "  return r;", "}",
              "static int64_t sl_d(double v) { int64_t r; memcpy(&r, &v, 8); return r; }",
              "static double sl_rd(int64_t v) { double r; memcpy(&r, &v, 8); return r; }"]
    for i, (entry, sig) in enumerate(entries.items()):
        kinds = sig[:-1].replace("(", ",").split(",")
        ret, params = kinds[0], [k for k in kinds[1:] if k]
        plist = ", ".join(f"{ctype(k)} a{j}".replace("* ", "*") for j, k in enumerate(params)) or "void"
        packs = "".join(f" s[{j}] = " + (f"sl_d(a{j});" if k == "d" else f"(int64_t)(intptr_t)a{j};" if ctype(k).endswith("*") else f"(int64_t)a{j};")
                        for j, k in enumerate(params))
        call = f"sl_call({i}, s)"
        body = (f"{call};" if ret == "v" else f"return sl_rd({call});" if ret == "d" else
                f"return (void *)(intptr_t){call};" if ret == "p" else f"return ({ctype(ret)}){call};")
        lines.append(f"X {ctype(ret)} {entry}({plist}) {{ int64_t s[{max(len(params), 1)}];{packs} {body} }}")
    with open(out, "w") as f:
        f.write("\n".join(lines) + "\n")


if __name__ == "__main__":
    main(*sys.argv[1:])
